using UnityEngine;

/// <summary>
/// Kind of a level's objective, checked by GameWin against what the level recorded.
/// </summary>
public enum MissionType
{
	Combo, HardScoreMore, ScoreMore, ScoreLess, HurtLess, DestroyLandUnitsMore, DestroyPlaneMore,
	DestroyLargeAircraftMore, DestroyBatteryMore, DestroyBatteryLess, DestroyBoatMore, HardPass
}
