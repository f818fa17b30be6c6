using UnityEngine;




//在编辑器执行时显示动态效果

[ExecuteInEditMode]

public class MySprite : MonoBehaviour {



	public UIAtlas atlas;

	public string spriteName;

	Mesh mesh;

	

	

	

	// Use this for initialization

	void Start () {



		 



		//判断是否为编辑器 || 判断是否为游戏运行	

		if(!Application.isPlaying)

		{

			// In edit mode the quad is rebuilt each frame by Update so atlas changes show; in play
			// it is built once and the script removes itself.
			ChangeSprite();
		}

		else

		{

			ChangeSprite();

			Destroy(this);
		}

		

	}

	/// <summary>
	/// Changes the sprite.注意跳出栈
	/// </summary>

	void ChangeSprite()

	{

		// A null atlas or an unknown spriteName leaves the current mesh untouched.
		UIAtlas.Sprite sprite1 = null;

		if(atlas != null)

		{

			sprite1 = atlas.GetSprite(spriteName);// 得到精灵

		}

		

		if(sprite1 != null)

		{

			// One Mesh is made on the first call and refilled on each later one, including each edit-mode frame.
			if (mesh == null) mesh = new Mesh(); //分配一个新的网格

			GetComponent<MeshFilter>().mesh = mesh; //将新分配给目前对象



			Vector2[] UVs = new Vector2[4]; //存储网格纹理坐标的顶点数组

			Vector3[] verts = new Vector3[4]; //存储网格顶点坐标的顶点数组

			// Two triangles over a flat quad on the XZ plane facing +Y.
			int[] tris = new int[] { 0,1,2 , 1,3,2 }; //记录网格的构成方式



			Vector3[] normals = new Vector3[4];



			verts[0] = new Vector3(-1, 0, 1);

			verts[1] = new Vector3( 1, 0, 1);

			verts[2] = new Vector3(-1, 0,-1);

			verts[3] = new Vector3( 1, 0,-1);



			

			normals[0] = new Vector3(0, 1, 0);

			normals[1] = new Vector3(0, 1, 0);

			normals[2] = new Vector3(0, 1, 0);

			normals[3] = new Vector3(0, 1, 0);



			//精灵图集中这个帧的丝位

			Rect innerRect = sprite1.inner;

			//变成pixel 型

			Rect pixelInner = NGUIMath.ConvertToPixels(innerRect, GetComponent<Renderer>().sharedMaterial.mainTexture.width, GetComponent<Renderer>().sharedMaterial.mainTexture.height, true);



			//使用在图集的坐标来设置Texture的坐标

			UVs[2] = new Vector2(innerRect.x, innerRect.y);

			// UV corners follow the vertex layout: verts 0 and 1 are the far edge (z = 1) and take
			// the top of the sprite rect.
			UVs[3] = new Vector2(innerRect.width + innerRect.x, innerRect.y);

			UVs[0] = new Vector2(innerRect.x, innerRect.height + innerRect.y);

			UVs[1] = new Vector2(innerRect.width + innerRect.x, innerRect.height + innerRect.y);



			mesh.vertices = verts;//设置顶点坐标的顶点数组

			mesh.uv = UVs;//设置纹理坐标的顶点数组。

			mesh.normals = normals;//设置法线

			mesh.triangles = tris; //设置三角形索引



			//设置成比例

			transform.localScale = new Vector3(pixelInner.width / pixelInner.height* 0.9f, 1, 0.9f);

		}

	}

	

	

	

	// 设置精灵
	void Update () 

	{

		ChangeSprite();
	}

}
