/*
 * Shows the saved star count for the level whose index is this GameObject's name. All stars are
 * hidden first, then the first LevelStars[level] are shown, so a count of 2 lights Stars[0] and
 * Stars[1].
 */
using UnityEngine;

public class HideLevelStars : MonoBehaviour
{

    public GameObject[] Stars;
    private int starNum;
    // Use this for initialization
    void Start()
    {
        HideStars();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void HideStars()
    {
        for (var i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(false);
        }
        int level = int.Parse(gameObject.name);
        starNum = UIManager.LevelStars[level];
        for (int i = 0; i < starNum; i++ )
        {
            Stars[i].SetActive(true);
        }
    }
}
