using UnityEngine;

/// <summary>
/// Build flavour of the game (UIManager.buildType): which billing and ad channel it ships with.
/// </summary>
public enum BuildType
{
    PaymentJoy, GMQQ, MM, Payment, PaymentWall, ADS, GameMgmt
}
