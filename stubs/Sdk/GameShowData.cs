// Stand-in for the vendor SDK's GameShowData, a promoted game (ad, billing and sign-in services are not rebuilt; plain stand-ins).
using UnityEngine;

public class GameShowData
{
    public int id;
    public string packageName = "";

    public void clickEvt(int pos)
    {
        Debug.Log("GameShowData.clickEvt(" + pos + ") id=" + id + " packageName=" + packageName);
    }
}
