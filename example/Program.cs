// Stands in for the Unity host: builds the scene, then plays events from standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Program keeps one scene in static fields: Build fills them and Play reads them, so Build must
/// run before the first Play and again to start fresh.
/// </summary>
public class Program {

	static GameObject player;

	static PlayerControl control;

	/// <summary>
	/// One pointer event is reused, so "lift", "press" and "release" pass the position of the last
	/// "drag".
	/// </summary>
	static PointerEventData touch = new PointerEventData();

	/// <summary>
	/// The closing Engine.Frame runs Awake and Start on every script. Play depends on this, because
	/// HudController.sliderPlayerHealth and GameManager.Instance are only set in Awake.
	/// </summary>
	public static void Build () {
		Engine.NewScene();
		player = new GameObject("Player");
		player.AddComponent<Rigidbody>();
		control = player.AddComponent<PlayerControl>();
		// Inactive, as prefabs are: out of Find's reach.
		control.deadObj = new GameObject("wreck") { activeSelf = false };
		player.AddComponent<PlayerRegionDetector>().distanceText = new GameObject("Distance").AddComponent<Text>();
		player.AddComponent<RadarSystem>();
		new GameObject("Smoke") { transform = { parent = player.transform } }.AddComponent<ParticleEmitter>();
		GameObject weapon = new GameObject("weapon") { transform = { parent = player.transform } };
		// The projectile templates are inactive, so the tag counts in Play skip them. Clones made
		// by Instantiate are active and are counted.
		new GameObject("Bullet") { transform = { parent = weapon.transform } }.AddComponent<WeaponLauncher>().projectile = new GameObject("bullet") { tag = "Bullet", activeSelf = false };
		control.m_WeaponLauncher = weapon.AddComponent<WeaponLauncher>();
		control.m_WeaponLauncher.projectile = new GameObject("missile") { tag = "Missile", activeSelf = false };
		control.muzzles = new[] { weapon.AddComponent<ParticleSystem>(), weapon.AddComponent<ParticleSystem>() };
		control.missileshootParticle = weapon.AddComponent<ParticleSystem>();
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraShake>();
		cam.AddComponent<CameraSmoothFollow>().Target = player;
		// maxValue must be set before value, because Slider clamps value to maxValue. The default
		// maxValue is 1, so in the reverse order value would end at 1, not 100.
		Slider health = new GameObject("HUD").AddComponent<HudController>().healthSlider = new GameObject("Health").AddComponent<Slider>();
		health.maxValue = 100f;
		health.value = 100f;
		new GameObject("Fire").AddComponent<BulletUI>();
		control.touchCtrl = new GameObject("Stick").AddComponent<TouchController>();
		control.hittedGUI = new GameObject("Hit").AddComponent<HittedGUI>();
		control.hittedGUI.overlay = control.hittedGUI.gameObject.AddComponent<Image>();
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.Objectives = 1;
		manager.losePanel = new GameObject("LosePanel") { activeSelf = false };
		Engine.Frame();
	}

	/// <summary>
	/// Arguments are split on single spaces. A command word the switch doesn't know changes nothing
	/// and only reports the state.
	/// </summary>
	public static string Play (string line) {
		string[] w = line.Split(' ');
		Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		// Needs at least four words: "enemy 0 50 -200" gives (0, 50, -200). Shorter lines leave
		// the zero vector, so "drag" parses its own two numbers.
		Vector3 at = w.Length > 3 ? new Vector3(f(1), f(2), f(3)) : default;
		BulletUI fire = GameObject.Find("Fire").GetComponent<BulletUI>();
		switch(w[0]) {
		// A count of zero or less runs no frame.
		case "frames": for(int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(); break;
		// Passing false skips FixedUpdate and runs only Update and LateUpdate.
		case "render": Engine.Frame(false); break;
		case "tilt": Input.acceleration = at; break;
		case "drag": touch.position = new Vector2(f(1), f(2)); control.touchCtrl.OnDrag(touch); break;
		case "lift": control.touchCtrl.OnPointerUp(touch); break;
		case "press": fire.OnPointerDown(touch); break;
		case "release": fire.OnPointerUp(touch); break;
		case "missile": if(w[1] == "on") control.EnableShootMissile(); else control.DisableShootMissile(); break;
		// The key stays in the set until the end of the next Frame, so it counts for one frame
		// only.
		case "space": (w[1] == "down" ? Input.down : Input.up).Add(KeyCode.Space); break;
		case "enemy": new GameObject("Enemy") { tag = "Enemy" }.AddComponent<Collider>().transform.position = at; break;
		// The name is everything after "hit ": "hit rock" sends a collision with a new object
		// named "rock" to every script on the player.
		case "hit": player.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject(line.Substring(4)) }); break;
		// The first active Enemy is used, so "ram" throws if no "enemy" line came before it.
		case "ram": player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectsWithTag("Enemy")[0].GetComponent<Collider>()); break;
		case "place": player.transform.position = at; break;
		}
		ParticleEmitter smoke = control.transform.FindChild("Smoke").GetComponent<ParticleEmitter>();
		Text distance = GameObject.Find("Distance").GetComponent<Text>();
		// Through the stub's ==, a destroyed player reads "gone". Overlay alpha 0.3 prints as 30%.
		// Any red in the distance color prints "red", so an unset color prints "green".
		return $"{(player != null ? player.transform.position + " angles " + player.transform.eulerAngles + " force " + player.GetComponent<Rigidbody>().force : "gone")} | smoke {(smoke.emit ? smoke.minEmission + "-" + smoke.maxEmission : "off")} | health {HudController.sliderPlayerHealth.value} | \"{distance.text}\" {(distance.color.r > 0 ? "red" : "green")} | bullets {GameObject.FindGameObjectsWithTag("Bullet").Length} missiles {GameObject.FindGameObjectsWithTag("Missile").Length} | {GameManager.Instance.GameStatus} lose {GameManager.Instance.losePanel.activeSelf} | overlay {control.hittedGUI.overlay.color.a * 100:0}%";
	}

	/// <summary>
	/// Writes one status line per input line until standard input ends.
	/// </summary>
	public static void Main () {
		Build();
		for(string line; (line = Console.ReadLine()) != null; )
			Console.WriteLine(Play(line));
	}
}
