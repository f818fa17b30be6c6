/*
 * Moves a pickup before and after the player touches it. It sits on a child of the Props object
 * and reads that parent's startMove and type. Until startMove is set, it wanders between random
 * points in Trans when canMove is on. Afterwards it homes in on the player plane and collects the
 * pickup on contact.
 */
using UnityEngine;

public class RandomPropsTrans : MonoBehaviour {
    public Transform[] Trans;
	
	public bool canMove = false;
	
	private Transform thisTrans;
	
	private int RandomPos;
	
	private float t;
    
    private Props props;
    private float yVelocity;
    public float smoothTime = 3f;

    void Awake()
    {
        thisTrans = transform;
		props = transform.parent.GetComponent<Props>();
    }
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes 16, so Trans needs at least 16 entries (indices 0 to 15).
		RandomPos = Random.Range(0,16);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!props.startMove)
		{
			if(canMove)
			{
				t += Time.deltaTime;
				if(t>3.0f)
		        {
		            t=0;
		            RandomPos = Random.Range(0,16);
		        }
				
				if(thisTrans.position == Trans[RandomPos].transform.position)
				{return;}
		        // Lerping by deltaTime × 0.5 closes a fraction of the remaining x/z gap each
		        // frame, so the pickup slows near the point; y stays unchanged.
		        float newPosx = Mathf.Lerp(thisTrans.position.x, Trans[RandomPos].transform.position.x, Time.deltaTime*0.5f);
		        float newPosz = Mathf.Lerp(thisTrans.position.z, Trans[RandomPos].transform.position.z, Time.deltaTime*0.5f);
		        thisTrans.position = new Vector3(newPosx, transform.position.y, newPosz);
			}
		}
		else if (PCManager.PCManagerScript.pcObj && PCManager.PCManagerScript.pcState == PCManager.PCSTATE.shoot)
        {
            // Homing runs only while the player is in the shoot state, at 45 units per second;
            // within 2 units the pickup is collected.
            thisTrans.Translate((PCManager.PCManagerScript.pcObj.position - thisTrans.position).normalized * Time.deltaTime * 45);
            if (Vector3.Distance(PCManager.PCManagerScript.pcObj.position, thisTrans.position) < 2)
            {
                if (props.type == 6) { KV_Audio.KV_AudioClass.CoinAudioPlay(); }
                props.DestroyThis();
            }
        }
	}
	
	public void OnTriggerEnter(Collider other)
	{
		// Touching the player starts homing; a TriggerExit collider returns the whole parent
		// pickup to ObjectBuffer.
		if(other.tag == "PCTag" && !props.startMove)
		{props.startMove = true;}
		else if(other.tag == "TriggerExit")
		{ObjectBuffer.DestroyBufferObject(thisTrans.parent.gameObject);}
	}
}
