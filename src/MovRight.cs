/*
 * Button handler that finds the Player object on each press and sends it a right touch, which
 * steps or teleports by its teleport flag.
 */
using UnityEngine;

public class MovRight : MonoBehaviour {

  public void buttonHit ()
  {
    print("I'm hit, I'M HIT!! GOING DOWN!!!");
    GameObject playerObj = GameObject.Find("Player");
		PlayerController playerHandler = (PlayerController)playerObj.GetComponent(typeof(PlayerController));
    playerHandler.touchRight();

  }
}
