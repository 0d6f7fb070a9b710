/*
 * Maps a drag to a virtual stick, and GetAxis reports "Vertical" as y, "Mouse X" as x and 0 for
 * any other name.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchController : MonoBehaviour, IDragHandler, IPointerUpHandler {

	public float radius = 50f;

	private Vector2 stick;

	public void OnDrag (PointerEventData data) {
		// Each axis is the offset from this object divided by radius, clamped to -1..1. With the
		// object at the origin, a drag to y 500 gives 500 / 50 = 10, which is clamped to 1.
		stick = new Vector2(Mathf.Clamp((data.position.x - transform.position.x) / radius, -1f, 1f), Mathf.Clamp((data.position.y - transform.position.y) / radius, -1f, 1f));
	}

	public void OnPointerUp (PointerEventData data) {
		stick = new Vector2(0f, 0f);
	}

	public float GetAxis (string axisName) {
		return axisName == "Vertical" ? stick.y : axisName == "Mouse X" ? stick.x : 0f;
	}
}
