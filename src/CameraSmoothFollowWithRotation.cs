/*
 * After each update, eases the camera toward a point 5 above and 10 behind the boat and toward its
 * heading; a larger damping catches up faster.
 */
using UnityEngine;

public class CameraSmoothFollowWithRotation : MonoBehaviour
{
	public Vector3 offset = new Vector3 (0, 5, -10);
	public float damping = 2;

	void LateUpdate ()
	{
		Transform target = BoatController.instance.transform;
		transform.position = Vector3.Lerp (transform.position, target.TransformPoint (offset), Time.deltaTime * damping);
		transform.rotation = Quaternion.Slerp (transform.rotation, target.rotation, Time.deltaTime * damping);
	}
}
