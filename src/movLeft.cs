/*
 * Button handler that finds the object named Player and calls touchLeft on its PlayerController.
 */
using UnityEngine;

public class movLeft : MonoBehaviour {

	public void buttonHit(){
		print ("I'm hit, I'M HIT!! GOING DOWN!!!");
		GameObject player = GameObject.Find("Player");
		PlayerController _pc = (PlayerController)player.GetComponent(typeof(PlayerController));
		_pc.touchLeft ();
	}
}
