/*
 * Each LateUpdate moves the camera a step toward a point 5 above and 15 behind its target. The
 * step is a tenth of the gap when deltaTime is 0.02. Nothing moves while the target is null.
 */
using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour {

	public GameObject Target;

	void LateUpdate () {
		if(Target != null)
			transform.position = Vector3.Lerp(transform.position, Target.transform.position + new Vector3(0f, 5f, -15f), 5f * Time.deltaTime);
	}
}
