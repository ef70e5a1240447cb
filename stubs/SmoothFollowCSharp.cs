// Stands in for the outside SmoothFollowCSharp script, a follow camera, written from its callers here:
// each LateUpdate the camera stands distance behind its target, as the target is turned, and height
// above it, facing the target.
using System;
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;

	void LateUpdate()
	{
		double pitch = target.localRotation.eulerAngles.x * Math.PI / 180, yaw = target.localRotation.eulerAngles.y * Math.PI / 180;
		Vector3 forward = new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		Vector3 place = target.position - forward * distance;
		place.y = target.position.y + height;
		transform.position = place;
		Vector3 look = target.position - place;
		float across = (float)Math.Sqrt(look.x * look.x + look.z * look.z);
		transform.localRotation = Quaternion.Euler((float)(Math.Atan2(-look.y, across) * 180 / Math.PI), (float)(Math.Atan2(look.x, look.z) * 180 / Math.PI), 0);
	}
}
