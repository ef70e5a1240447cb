/*
 * Brakes clear raceOn and releases set it again; animationstop stops the Take 001 clip.
 */
using UnityEngine;
public class DriveScript : MonoBehaviour
{
	public bool raceOn = true;

	public void applyBreak()
	{
		raceOn = false;
	}

	public void releaseBreak()
	{
		raceOn = true;
	}

	public void animationstop()
	{
		animation.Stop ("Take 001");
	}
}
