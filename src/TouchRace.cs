/*
 * checkVehicles takes a one-based number and keeps that vehicle's DriveScript.
 */
using UnityEngine;
public class TouchRace : MonoBehaviour
{
	public GameObject[] vehicles;
	[HideInInspector]
	public DriveScript driveScript;

	public void checkVehicles(int num)
	{
		driveScript = vehicles [num - 1].GetComponent<DriveScript> ();
	}
}
