// Stand-in for the vendor SDK's PayConfig (ad, billing and sign-in services are not rebuilt; plain stand-ins).
// The scripts only declare a serialized array of it.

[System.Serializable]
public class PayConfig
{
}
