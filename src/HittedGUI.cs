/*
 * A hit sets the red overlay's alpha to 0.3 for a bullet or 0.6 for a missile. Each Update lowers
 * it by deltaTime, clamped at 0, so a bullet flash fades in 15 frames of 0.02 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class HittedGUI : MonoBehaviour {

	public Image overlay;

	public void HittedBullet () {
		overlay.color = new Color(1f, 0f, 0f, 0.3f);
	}

	public void HittedMissile () {
		overlay.color = new Color(1f, 0f, 0f, 0.6f);
	}

	void Update () {
		overlay.color = new Color(1f, 0f, 0f, Mathf.Clamp(overlay.color.a - Time.deltaTime, 0f, 1f));
	}
}
