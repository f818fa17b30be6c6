// Stand-in for the vendor SDK's SDKCallbackImpl (ad, billing and sign-in services are not rebuilt; plain stand-ins).
// The scripts only make one and hand it to GMGSDK.Init.

public class SDKCallbackImpl
{
}
