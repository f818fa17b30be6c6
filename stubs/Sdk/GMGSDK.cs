// Stand-in for the vendor "GMG" SDK's entry point (ad, billing and sign-in services are not rebuilt; plain stand-ins).
// Billing answers unpaid and ads answer "no video" unless a test sets SdkTestSwitches; logs and
// pages are only printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GMGSDK
{
    static GMGUser mUser = new GMGUser();
    static bool mIsVIP = false;

    // Nobody is signed in.
    public static GMGUser user
    {
        get { return mUser; }
    }

    // The last value SetIsVIP was given.
    public static bool IsVIP
    {
        get { return mIsVIP; }
    }

    public static void Init(SDKCallbackImpl callback)
    {
        Debug.Log("GMGSDK.Init()");
    }

    public static void DoCharge(int index, bool isRepeat, int price, int consumePath, Action<bool> callback)
    {
        Debug.Log("GMGSDK.DoCharge(" + index + ", " + isRepeat + ", " + price + ", " + consumePath + ") paid=" + SdkTestSwitches.Paid);
        if (callback != null)
        {
            callback(SdkTestSwitches.Paid);
        }
    }

    public static void SendGPLog(string category, string action, string label)
    {
        Debug.Log("GMGSDK.SendGPLog(" + category + ", " + action + ", " + label + ")");
    }

    // There are no games to promote.
    public static void GetGamePromotionData(bool flag, int count, Action<List<GameShowData>> callback)
    {
        Debug.Log("GMGSDK.GetGamePromotionData(" + flag + ", " + count + ")");
        if (callback != null)
        {
            callback(new List<GameShowData>());
        }
    }

    public static void SendGamePromotionLog(int type, int id)
    {
        Debug.Log("GMGSDK.SendGamePromotionLog(" + type + ", " + id + ")");
    }

    public static void SetIsVIP(bool isVip)
    {
        mIsVIP = isVip;
        Debug.Log("GMGSDK.SetIsVIP(" + isVip + ")");
    }

    // There is no video to show, unless a test says it was watched.
    public static void ShowAdAndVideo(int pos, Action<bool, PushType, AdPlayResultCode, int> callback)
    {
        Debug.Log("GMGSDK.ShowAdAndVideo(" + pos + ") watched=" + SdkTestSwitches.VideoWatched);
        if (callback == null)
        {
            return;
        }
        if (SdkTestSwitches.VideoWatched)
        {
            callback(true, PushType.push_video, AdPlayResultCode.SUCCESSS, pos);
        }
        else
        {
            callback(false, PushType.push_video, AdPlayResultCode.LOAD_VIDEO_ERROR, pos);
        }
    }

    public static void SendStartGameLog()
    {
        Debug.Log("GMGSDK.SendStartGameLog()");
    }

    public static void SendGameOverLog(bool win, int level, float a, float b, int c, int d)
    {
        Debug.Log("GMGSDK.SendGameOverLog(" + win + ", " + level + ", " + a + ", " + b + ", " + c + ", " + d + ")");
    }

    public static void SendConsumeLog(bool a, int b, int c, int d, int e)
    {
        Debug.Log("GMGSDK.SendConsumeLog(" + a + ", " + b + ", " + c + ", " + d + ", " + e + ")");
    }

    public static void SendPageLog(bool a, string b, string c, string d)
    {
        Debug.Log("GMGSDK.SendPageLog(" + a + ", " + b + ", " + c + ", " + d + ")");
    }

    // Asks the host to end the game.
    public static void ExitGame()
    {
        Debug.Log("GMGSDK.ExitGame()");
        Engine.RequestQuit();
    }

    public static bool canShowMoreGame()
    {
        return false;
    }

    public static void startMoreGame()
    {
        Debug.Log("GMGSDK.startMoreGame()");
    }

    public static void jumpToGP()
    {
        Debug.Log("GMGSDK.jumpToGP()");
    }

    public static void showComplaintDialog()
    {
        Debug.Log("GMGSDK.showComplaintDialog()");
    }
}
