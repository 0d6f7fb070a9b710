/*
 * Flies a Unity player craft and tracks its health. Update toggles the bullet and missile
 * launchers and fires them. FixedUpdate applies touch thrust and strafing, keeps the craft inside
 * a fixed box, and turns and leans it from device tilt measured against the tilt captured at
 * Start. Enemy projectiles, matched by their clone names, reduce the shared HUD health slider. At
 * zero health the craft becomes a wreck that the camera follows, and low health turns on smoke.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	public float turnSpeed = 10f;

	public float maxTurnLean = 50f;

	public float maxTilt = 50f;

	public float sensitivity = 10f;

	public float forwardForce = 1f;

	public float sideForce = 1f;

	private Vector3 euler;

	public TouchController touchCtrl;

	public WeaponLauncher b_WeaponLauncher;

	public WeaponLauncher m_WeaponLauncher;

	public GUIText healthPer;

	public HittedGUI hittedGUI;

	public GameObject deadObj;

	private ParticleEmitter pEmitter;

	private Transform myTransform;

	/// <summary>
	/// Taken from the HUD slider's maximum in Start and used as the reference for the smoke
	/// thresholds.
	/// </summary>
	public static float maxHealth;

	private RaycastHit hit;

	private float posY;

	private CameraShake camShake;

	private float normalizedSpeed = 10f;

	private bool isShootBullet;

	private bool isShootMissile;

	public ParticleSystem[] muzzles;

	public ParticleSystem missileshootParticle;

	private float moveVal;

	/// <summary>
	/// The resting tilt at Start, so holding the device at its starting angle gives zero turn.
	/// </summary>
	private Vector3 initAccel = Vector3.zero;

	private void Start()
	{
		maxHealth = HudController.sliderPlayerHealth.maxValue;
		myTransform = transform;
		euler = myTransform.eulerAngles;
		camShake = Camera.main.GetComponent<CameraShake>();
		if (b_WeaponLauncher == null)
		{
			b_WeaponLauncher = GameObject.Find("Player/weapon/Bullet").GetComponent<WeaponLauncher>();
		}
		initAccel = Input.acceleration;
		pEmitter = myTransform.FindChild("Smoke").GetComponent<ParticleEmitter>();
	}

	public void EnableShootBullet()
	{
		isShootBullet = true;
	}

	public void DisableShootBullet()
	{
		isShootBullet = false;
		// Only the first two muzzles are stopped, so the array needs at least two entries.
		for (int i = 0; i < 2; i++)
		{
			muzzles[i].enableEmission = false;
		}
	}

	public void EnableShootMissile()
	{
		isShootMissile = true;
	}

	public void DisableShootMissile()
	{
		isShootMissile = false;
		missileshootParticle.enableEmission = false;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			EnableShootBullet();
		}
		else if (Input.GetKeyUp(KeyCode.Space))
		{
			DisableShootBullet();
		}
		// Bullets take precedence, so the missile launcher fires only while bullets are off. Shoot
		// is called every frame while firing is enabled.
		if (isShootBullet)
		{
			b_WeaponLauncher.Shoot();
		}
		else if (isShootMissile)
		{
			m_WeaponLauncher.Shoot();
		}
	}

	private void FixedUpdate()
	{
		if (myTransform.position.z > 480f)
		{
			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 480f);
		}
		else if (myTransform.position.z < -540f)
		{
			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, -540f);
		}
		if (myTransform.position.x < -610f)
		{
			myTransform.position = new Vector3(-610f, myTransform.position.y, myTransform.position.z);
		}
		else if (myTransform.position.x > 590f)
		{
			myTransform.position = new Vector3(590f, myTransform.position.y, myTransform.position.z);
		}
		if (touchCtrl.GetAxis("Vertical") > 0f)
		{
			GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, normalizedSpeed * forwardForce * Time.deltaTime * touchCtrl.GetAxis("Vertical"));
		}
		else
		{
			// Zero or reverse input gives half thrust: an axis of -1 pushes with -0.5 ×
			// normalizedSpeed × forwardForce × deltaTime.
			GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, normalizedSpeed * forwardForce * Time.deltaTime * touchCtrl.GetAxis("Vertical") * 0.5f);
		}
		if (touchCtrl.GetAxis("Mouse X") != 0f)
		{
			GetComponent<Rigidbody>().AddRelativeForce(-touchCtrl.GetAxis("Mouse X") * sideForce * Time.fixedDeltaTime, 0f, 0f);
		}
		Vector3 tilt = Input.acceleration - initAccel;
		// Yaw accumulates each step: tilt.x 0.1 with turnSpeed 10 adds 1 degree.
		euler += new Vector3(0f, tilt.x * turnSpeed, 0f);
		// Roll eases toward -tilt.x × maxTurnLean, so tilt.x 0.2 targets -10 degrees.
		euler = new Vector3(euler.x, euler.y, Mathf.Lerp(euler.z, -tilt.x * maxTurnLean, Time.deltaTime));
		euler = new Vector3(Mathf.Lerp(euler.x, tilt.y * maxTilt, Time.deltaTime), euler.y, euler.z);
		Quaternion target = Quaternion.Euler(euler);
		// Quaternion.Lerp clamps t to 0..1, so a sensitivity of 1 or more snaps straight to the
		// target.
		myTransform.rotation = Quaternion.Lerp(myTransform.rotation, target, sensitivity);
		myTransform.position = new Vector3(myTransform.position.x, Mathf.Clamp(myTransform.position.y, 20f, 80f), myTransform.position.z);
	}

	public void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "bullet_enemy(Clone)" || col.gameObject.name == "bullet_enemy air(Clone)")
		{
			HudController.sliderPlayerHealth.value -= 5f;
			hittedGUI.HittedBullet();
		}
		else if (col.gameObject.name == "bullet_minirocket(Clone)")
		{
			HudController.sliderPlayerHealth.value -= 15f;
			hittedGUI.HittedMissile();
		}
		// Destroy takes effect at the end of the frame, so the smoke checks below still run on
		// this call.
		if (HudController.sliderPlayerHealth.value <= 0f)
		{
			GameObject wreck = Object.Instantiate(deadObj, myTransform.position, myTransform.rotation);
			Camera.main.GetComponent<CameraSmoothFollow>().Target = wreck;
			GameManager.Instance.GameStatus = "Loose";
			GameManager.Instance.LevelCheck();
			Object.Destroy(gameObject);
		}
		// With maxHealth 100, health below about 16.7 gives heavy smoke and below about 33.3 gives
		// light smoke. Nothing here turns the smoke off again.
		if (HudController.sliderPlayerHealth.value < maxHealth / 6f)
		{
			pEmitter.emit = true;
			pEmitter.minEmission = 50f;
			pEmitter.maxEmission = 100f;
		}
		else if (HudController.sliderPlayerHealth.value < maxHealth / 3f)
		{
			pEmitter.emit = true;
			pEmitter.minEmission = 20f;
			pEmitter.maxEmission = 40f;
		}
	}
}
