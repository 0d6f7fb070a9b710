/*
 * Turns holding a UI element into shooting: pressing starts the player's bullet fire and releasing
 * stops it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BulletUI : MonoBehaviour, IPointerDownHandler,IPointerUpHandler {

	public void OnPointerUp (PointerEventData data) {
		// Presses or releases made while no player is set are ignored.
		if(HudController.Player!=null)
			HudController.Player.GetComponent<PlayerControl>().DisableShootBullet();	
	}
	
	public void OnPointerDown (PointerEventData data)  {
	  if(HudController.Player!=null)
		  HudController.Player.GetComponent<PlayerControl>().EnableShootBullet();	
	}
}
