// Stand-in for the vendor ad/billing SDK's enums (ad, billing and sign-in services are not rebuilt; plain stand-ins):
// only the members the scripts name.

public enum PushType
{
    CP_VIDEO,
    push_video,
    push_ad,
}

public enum AdPlayResultCode
{
    SUCCESSS,
    CODE_VIP,
    CODE_CD,
    LOAD_VIDEO_ERROR,
    DATA_ERROR,
    SHOW_IN_SELF_PACK,
    EXCEED_LIMIT,
    SERVER_ERROR,
    NETWORK_ERROR,
    OTHER,
}

public enum ItemIdEnum
{
    buy01,
    buy02,
    buy03,
    buy04,
    buy05,
    buy06,
    buy07,
    buy08,
    buy09,
    buy10,
    buy11,
    buy12,
}
