/*
 * Draws an animated lightning strip as a quad stretched between pos[0] and pos[1]. Every 0.1
 * seconds it moves to the next of six frames stacked vertically in the texture, wrapping from 5
 * back to 0, and rebuilds the mesh.
 */
using UnityEngine;

public class lightning : MonoBehaviour {

    public Transform[] pos;
    public int index;
    float t;
    Mesh newMesh;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Reuses one Mesh and rebuilds its data each call. The quad is 2 units wide in x, and each end
    /// is pushed 1 unit outward in z.
    /// </summary>
    void ChangeSprite()
    {
        if (newMesh == null) newMesh = new Mesh();
        GetComponent<MeshFilter>().mesh = newMesh;

        Vector2[] UVS = new Vector2[4];
        Vector3[] vertice = new Vector3[4];
        // Two triangles, 0-1-2 and 1-3-2, together cover the four corners.
        int[] triangles = new int[] { 0, 1, 2, 1, 3, 2 };
        Vector3[] normals = new Vector3[4];


        vertice[0] = pos[0].position + new Vector3(-1f, 0f, 1f);
        vertice[1] = pos[0].position + new Vector3(1f, 0f, 1f);
        vertice[2] = pos[1].position + new Vector3(-1f, 0f, -1f);
        vertice[3] = pos[1].position + new Vector3(1f, 0f, -1f);

        normals[0] = new Vector3(0f, 1f, 0f);
        normals[1] = new Vector3(0f, 1f, 0f);
        normals[2] = new Vector3(0f, 1f, 0f);
        normals[3] = new Vector3(0f, 1f, 0f);

        // Frame index spans v from index/6 to (index+1)/6; for index 2, that is about 0.333 to
        // 0.5.
        UVS[2] = new Vector2(0f, 1 / 6f * (index + 1));
        UVS[3] = new Vector2(1f, 1 / 6f * (index + 1));
        UVS[0] = new Vector2(0f, 1 / 6f * (index + 0));
        UVS[1] = new Vector2(1f, 1 / 6f * (index + 0));

        newMesh.vertices = vertice;
        newMesh.uv = UVS;
        newMesh.normals = normals;
        newMesh.triangles = triangles;
    }

	// Update is called once per frame
	void Update () {
        t += Time.deltaTime;
        if (t > 0.1f)
        {
            t = 0f;
            index++;
            // Index runs from 0 to 5, matching the six UV bands.
            if (index > 5)
            {
                index = 0;
            }
            ChangeSprite();
        }
	}
}
