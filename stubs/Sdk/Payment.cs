// Stand-in for the vendor SDK's Payment plug-in (ad, billing and sign-in services are not rebuilt; plain stand-ins).
// Every purchase answers unpaid (false) unless a test sets SdkTestSwitches.Paid.
using System;
using UnityEngine;

public class Payment
{
    static Payment mInstance;

    public static Payment Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new Payment();
            }
            return mInstance;
        }
    }

    public void StartBuyItem(ItemIdEnum a, ItemIdEnum b, int c, Action<bool> callback)
    {
        Debug.Log("Payment.StartBuyItem(" + a + ", " + b + ", " + c + ") paid=" + SdkTestSwitches.Paid);
        if (callback != null)
        {
            callback(SdkTestSwitches.Paid);
        }
    }

    public void StartBuyItem(ItemIdEnum a, ItemIdEnum b, Action<bool> callback)
    {
        Debug.Log("Payment.StartBuyItem(" + a + ", " + b + ") paid=" + SdkTestSwitches.Paid);
        if (callback != null)
        {
            callback(SdkTestSwitches.Paid);
        }
    }
}
