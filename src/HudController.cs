/*
 * Awake caches the "Player" object and the health slider in static fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudController : MonoBehaviour {

	public static GameObject Player;

	public static Slider sliderPlayerHealth;

	public Slider healthSlider;

	void Awake () {
		Player = GameObject.Find("Player");
		sliderPlayerHealth = healthSlider;
	}
}
