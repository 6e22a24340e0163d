/*
 * Each frame turns the transform toward the device gyroscope attitude, converted to Unity's axes
 * and blended halfway with a Slerp factor of 0.5.
 */
using UnityEngine;

public class cameraRotation : MonoBehaviour {
	private const float slerpFactor = 0.5f;
	void Start () {
		Input.gyro.enabled = true;
		Input.gyro.updateInterval = 0.05F;
	}

	private Quaternion ConvertRotation(Quaternion q)
	{
		// Negates z and w to convert the gyro's right-handed attitude to Unity's left-handed axes,
		// then tilts 90° about x.
		return Quaternion.Euler(90f, 0f, 0f) * new Quaternion(q.x, q.y, -q.z, -q.w);
	}

	void Update () {
		if(Input.gyro.enabled) {
			transform.rotation = Quaternion.Slerp(transform.rotation, ConvertRotation(Input.gyro.attitude), slerpFactor);
		}
	}
}
