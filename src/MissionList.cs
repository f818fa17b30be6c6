/*
 * Serializable mission data: a mission type with its number, and for each level an array of four
 * missions.
 */
using UnityEngine;

[System.Serializable]
public class MissionList {
	public MissionType missionType;
	public int MissionNumber;
}
//每个关卡
[System.Serializable]
public class LevelMission {
	//每个关卡4个任务
	public MissionList[] missionList = new MissionList[4];
}
