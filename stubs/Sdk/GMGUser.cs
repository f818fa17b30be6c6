// Stand-in for the vendor SDK's signed-in user, reached as GMGSDK.user (ad, billing and sign-in services are not rebuilt;
// plain stand-ins). It answers as nobody signed in.
using UnityEngine;

public class GMGUser
{
    public string getNickName()
    {
        return "";
    }

    public string getChannelId()
    {
        return "";
    }

    public string getUid()
    {
        return "";
    }

    public void getCDKey(string code)
    {
        Debug.Log("GMGUser.getCDKey(\"" + code + "\")");
    }

    public void getAdPage()
    {
        Debug.Log("GMGUser.getAdPage()");
    }

    public void showMailDialog()
    {
        Debug.Log("GMGUser.showMailDialog()");
    }
}
