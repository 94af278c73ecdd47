/*
 * Toggle button for teleport mode: each hit flips the flag, turns the text red when the flag is on
 * or defaultColor when it is off, and passes the flag to Player's PlayerController.
 */
using UnityEngine;

public class teleport : MonoBehaviour {
	private bool TeleActive;
	public Color defaultColor = new Color (0.0f, 0.0f, 0.0f, 79); 
	
	public void buttonHit(){
		print ("I'm hit, I'M HIT!! GOING DOWN!!!");
		TeleActive = !TeleActive;

		if (TeleActive) {
			GetComponent<GUIText> ().color = Color.red ;
		} else {
			GetComponent<GUIText> ().color = defaultColor ;
		}

		GameObject player = GameObject.Find("Player");
		PlayerController _pc = (PlayerController)player.GetComponent(typeof(PlayerController));
		_pc.setTeleport (TeleActive);
	}
}
