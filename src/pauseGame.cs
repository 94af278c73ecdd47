/*
 * Button handler that switches to the Level1Pause scene when called.
 */
using UnityEngine;

public class pauseGame : MonoBehaviour {

	public void buttonHit(){
		Application.LoadLevel ("Level1Pause");
	}
}
