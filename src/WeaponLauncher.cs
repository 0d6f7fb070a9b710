/*
 * Shoot spawns a copy of projectile at this object's position and rotation.
 */
using UnityEngine;

public class WeaponLauncher : MonoBehaviour {

	public GameObject projectile;

	public void Shoot () {
		Instantiate(projectile, transform.position, transform.rotation);
	}
}
