/*
 * Moves a skill sweep forward and damages targets across its width every frame, and switches
 * itself off once it passes the top of the screen.
 */
using UnityEngine;

public class Skill01 : MonoBehaviour {
    Transform thisTransform;
    RaycastHit hit;
    LayerMask layer;
	// Use this for initialization
	void Start () {
        thisTransform = this.transform;
	}

    void OnEnable()
    {
        CancelInvoke("OutScreen");
        // Cancelling first stops repeated enables from stacking; the screen check runs once a
        // second, starting one second after enabling.
        InvokeRepeating("OutScreen", 1, 1);
    }

    void OutScreen()
    {
        if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y >= Screen.height)
        {
            gameObject.SetActiveRecursively(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
        
        thisTransform.Translate(Vector3.forward * Time.deltaTime * 35, Space.Self);
        // Casts 25 rays from the game camera toward points from x-25 to x+23 in 2-unit steps, up
        // to 230 units and only on layer 8. An object hit by several rays receives ApplyDamage 80
        // from each of them.
        for (int i = 0; i < 25; i++)
        {
            rayTest(new Vector3(thisTransform.position.x-25+i*2, thisTransform.position.y, thisTransform.position.z));
        }
	}

    void rayTest(Vector3 pos)
    {
        if (Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position, pos - UIManager.UIManagerScript.gameCameraTrans.position, out hit, 230, 1<<8))
        {
            print(hit.collider.gameObject);
            hit.transform.SendMessage("ApplyDamage", 80);
        }
    }
}
