/*
 * Five groups of gun objects, one per fire level, for a weapon type.
 */
using UnityEngine;

[System.Serializable]
public class FireType
{
	public GameObject[] fire01;
	public GameObject[] fire02;
	public GameObject[] fire03;
	public GameObject[] fire04;
	public GameObject[] fire05;
}
