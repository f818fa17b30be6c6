/*
 * Spawns one random pickup at its own position and then destroys itself. Level holds per-level
 * percentage weights, and Start turns them into cumulative thresholds that a single roll from 0 to
 * 100 is compared against.
 */
using UnityEngine;


[System.Serializable]
public class Level
{
    public float Fire1Before;
    public float Fire1After;
    public float FireS;
    public float Blood;
    public float Shield;
    public int Fire1Number;
}

public class RandomProps : MonoBehaviour {
    public GameObject[] propObj;
	private GameObject propTemp;
	private float RandomTemp;

    public Level[] Level;

    private int curLevel;
    private float[] AddChance = new float[4];

    void Start()
    {
        curLevel = UIManager.curLevelID;
        // UIManager.Fire1Number goes up each time propObj[0] drops. Once it reaches the level's
        // Fire1Number, the Fire1After weight replaces Fire1Before.
        if (UIManager.Fire1Number >= this.Level[curLevel].Fire1Number)
        {
            AddChance[0] = Level[curLevel].Fire1After;
        }
        else
        {
            AddChance[0] = Level[curLevel].Fire1Before;
        }
        // The thresholds are cumulative. Weights of 10, 5, 20 and 5 give 10, 15, 35 and 40, so a
        // roll of 37 drops propObj[3] and any roll from 40 up drops propObj[4]; propObj needs five
        // entries.
        AddChance[1] = AddChance[0] + Level[curLevel].FireS;
        AddChance[2] = AddChance[1] + Level[curLevel].Blood;
        AddChance[3] = AddChance[2] + Level[curLevel].Shield;

        RandomTemp = UnityEngine.Random.value * 100;


        if (RandomTemp < AddChance[0])
        { ObjectBuffer.InstantiateObject(propObj[0], this.transform.position, Quaternion.identity); UIManager.Fire1Number++; }
        else
            if (RandomTemp < AddChance[1])
            { ObjectBuffer.InstantiateObject(propObj[1], this.transform.position, Quaternion.identity); }
            else
                if (RandomTemp < AddChance[2])
                { ObjectBuffer.InstantiateObject(propObj[2], this.transform.position, Quaternion.identity); }
                else
                    if (RandomTemp < AddChance[3])
                    { ObjectBuffer.InstantiateObject(propObj[3], this.transform.position, Quaternion.identity); }
                    else
                    { ObjectBuffer.InstantiateObject(propObj[4], this.transform.position, Quaternion.identity); }


            
        Destroy(gameObject);
    }
}
