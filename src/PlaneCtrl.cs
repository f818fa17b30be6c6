/*
 * Steers the player plane each frame toward the latest touch or mouse point, and banks the rotate
 * child toward the direction of travel. Update runs Ctrl1 only while UIManager.stopMove is false.
 * Ctrl1 keeps a target screen point in temp_touchPoint and moves the plane in proportion to its
 * on-screen distance from that point, so the plane slows as it arrives. KV_Ctrl and Ctrl2 hold
 * drag-based schemes that share the slope field. Flash switches every renderer to mat[1] for 0.1
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class PlaneCtrl : MonoBehaviour {
	public MeshRenderer[] myRender;
	public Material[] mat;
	public FireType[] fireType;
	public Transform rotate;
	
	private Transform thisTransform;
    private Vector2 temp_touchPoint;
    private bool isFlash;

    private float BiLi;
    private float _angle1;
    private float _angle;
    private Vector2 FirstV2;
    private Vector2 LastV2;
    private Vector2 CurV2;

    private Vector2 FirstPlaneV3;
    private Vector2 LastPlaneV3;
    private Vector2 curPlaneV3;
	
    private Vector3 StartPos, LastPos;
    private float x, z;

	void Start () 
	{
        BiLi = (float)Screen.height / (float)Screen.width;
        thisTransform = transform;
        // Until the first input, the plane heads for a point at the horizontal centre, 30% of the
        // way up the screen.
        temp_touchPoint.x = Screen.width*0.5f;
        temp_touchPoint.y = Screen.height*0.3f;
        thisTransform.localRotation = Quaternion.identity;
	}

	public void Flash()
	{
		// isFlash prevents overlapping coroutines and is cleared only at the end of FlashChange,
		// so calls made during the 0.1 s flash are ignored.
		if(!isFlash)
		{
			isFlash = true;
			StartCoroutine("FlashChange");
		}
	}

	IEnumerator FlashChange()
	{
		// mat needs at least two entries: index 1 is the flash material, and index 0 is the normal
		// material restored afterwards.
		for (int i = 0; i < myRender.Length; i++) {
			myRender[i].material = mat[1];
		}
		yield return new WaitForSeconds(0.1f);
		for (int i = 0; i < myRender.Length; i++) {
			myRender[i].material = mat[0];
        }
        isFlash = false;
	}

    /// <summary>
    /// Reused from frame to frame: x holds the normalized vertical screen offset and z the
    /// horizontal one, and the movement code maps them to world z and world x respectively.
    /// </summary>
    Vector3 slope = new Vector3();
    public float smoothTime = 0.3f;
	
	void Update () 
	{
        if (!UIManager.stopMove) { Ctrl1(); }
	}

    //摇杆控制
    void KV_Ctrl()
    {
        // On press, both the pointer and the plane's screen position are recorded, so later frames
        // can compare how far each has moved since.
        if (Input.GetMouseButtonDown(0))
        {
            FirstV2 = Input.mousePosition;
            FirstPlaneV3 = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
        }

        if (Input.GetMouseButton(0))
        {
            LastV2 = Input.mousePosition;
            CurV2.y = (LastV2.y - FirstV2.y) / Screen.height;
            CurV2.x = (LastV2.x - FirstV2.x) / Screen.width;

            //防止摇杆失灵
            if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).x <= Screen.width * 0.1f && CurV2.x < 0)
            { CurV2.x = -CurV2.x; }
            // Like the check above, when the plane is in the outer 10% of the screen's width or
            // height, a component pointing further outward is negated, which turns the plane back
            // inward.
            if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).x >= Screen.width * 0.9f && CurV2.x > 0)
            { CurV2.x = -CurV2.x; }

            if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y <= Screen.height * 0.1f && CurV2.y < 0)
            { CurV2.y = -CurV2.y; }
            if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y >= Screen.height * 0.9f && CurV2.y > 0)
            { CurV2.y = -CurV2.y; }

            // If either drag component exceeds 8% of the screen size, both components are zeroed.
            // For example, a drag of 0.05 width and 0.02 height passes, while 0.1 width gives no
            // movement.
            if ((CurV2.x > 0.08 || CurV2.x < -0.08) || (CurV2.y > 0.08 || CurV2.y < -0.08))
            {
                CurV2.x = 0;
                CurV2.y = 0;
            }
            Debug.Log(CurV2.x + " " + CurV2.y);
            LastPlaneV3 = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
            // Subtracting the plane's own screen travel since the press makes the motion die away
            // once the plane has moved as far as the pointer did.
            curPlaneV3 = LastPlaneV3 - FirstPlaneV3;
            slope.x = CurV2.y - curPlaneV3.y / Screen.height;
            slope.z = CurV2.x - curPlaneV3.x / Screen.width;
            thisTransform.position += (new Vector3(slope.z, 0f, slope.x) * Time.deltaTime * 1000); 

        }
    }

    void Ctrl1()
    {
        // Touch takes priority over the mouse, and only Moved-phase touches update the target, so
        // a tap without dragging keeps the previous target.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Input in the top 15% of the screen is ignored. The target is placed above the
                // finger: 100 px above for touch and 200 px above for the mouse.
                if (Input.GetTouch(0).position.y <= Screen.height * 0.85f)
                {
                    temp_touchPoint.x = Input.GetTouch(0).position.x;
                    temp_touchPoint.y = Input.GetTouch(0).position.y + 100;
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (Input.mousePosition.y <= Screen.height * 0.85f)
            {
                temp_touchPoint.x = Input.mousePosition.x;
                temp_touchPoint.y = Input.mousePosition.y + 200;
            }
        }

        Vector3 pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);

        // Offsets are normalized by screen size. Example on a 1080×1920 screen: a target at (540,
        // 900) and the plane at (540, 500) give slope.x = 400/1920 ≈ 0.21 and slope.z = 0. At
        // quality 0 the plane then moves about 0.21 × 400 ≈ 83 units per second along world z and
        // pitches toward 0.21 × 80 ≈ 17 degrees.
        slope.x = ((temp_touchPoint.y - pos.y) / Screen.height);
        slope.z = ((temp_touchPoint.x - pos.x) / Screen.width);

        // Roll uses a much larger factor than pitch (1000 against 80), so small sideways offsets
        // bank visibly. Slerp at deltaTime × 10 eases toward that pose instead of snapping to it.
        rotate.rotation = Quaternion.Slerp(rotate.rotation, Quaternion.Euler(slope.x * 80, 0.0f, -slope.z * 1000), Time.deltaTime * 10);
        // GameQuality 0 uses the lower speed factor of 400; any other value uses 500.
        if (UIManager.GameQuality == 0)
        {
            thisTransform.position += (new Vector3(slope.z, 0f, slope.x) * Time.deltaTime * 400);
        }
        else
        {
            thisTransform.position += (new Vector3(slope.z, 0f, slope.x) * Time.deltaTime * 500);
        }
    }

    /// <summary>
    /// The offset is LastPos minus StartPos. StartPos is overwritten with the current pointer when
    /// there is input and with LastPos at the end of the frame. Touch updates LastPos only on
    /// Moved, and the mouse only on the frame the button is released.
    /// </summary>
    void Ctrl2()
    {
        if (Input.touchCount > 0)
        {
            x = thisTransform.position.x;
            z = thisTransform.position.z;

            StartPos = Input.GetTouch(0).position;
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (Input.GetTouch(0).position.y <= Screen.height * 0.85f)
                {
                    LastPos.x = Input.GetTouch(0).position.x;
                    LastPos.y = Input.GetTouch(0).position.y;
                }
            }
        }
        else
            if (Input.GetMouseButton(0))
            {
                x = thisTransform.position.x;
                z = thisTransform.position.z;

                StartPos = Input.mousePosition;
                if (Input.mousePosition.y <= Screen.height * 0.85f && Input.GetMouseButtonUp(0))
                {
                    LastPos.x = Input.mousePosition.x;
                    LastPos.y = Input.mousePosition.y;
                }
            }

        Vector3 pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);

        slope.x = ((LastPos.y - StartPos.y) / Screen.height);
        slope.z = ((LastPos.x - StartPos.x) / Screen.width);

        if (slope.x > 0)
        { z -= 200f / Screen.height; }
        if (slope.x < 0)
        { z += 200f / Screen.height; }
        if (slope.z > 0)
        { x += 200f / Screen.width; }
        if (slope.z < 0)
        { x -= 200f / Screen.width; }



        // Compared with Ctrl1, this banks with a roll factor of 1200 and a slower Slerp rate of 5,
        // and moves at only 10 times the normalized offset per second.
        rotate.rotation = Quaternion.Slerp(rotate.rotation, Quaternion.Euler(slope.x * 80, 0.0f, -slope.z * 1200), Time.deltaTime * 5);
        thisTransform.position += (new Vector3(slope.z, 0f, slope.x) * Time.deltaTime * 10);

        StartPos = LastPos;
    }

    



}
