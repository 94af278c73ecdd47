/*
 * Loads Level2Main when this GUIText is clicked. The stored level2Active flag is replaced by 1, so
 * any stored value is accepted.
 */
using UnityEngine;

public class Level2 : MonoBehaviour {

	void Update () {
		int level2Active = PlayerPrefs.GetInt("level2Active");

		level2Active = 1;


		if ( Input.GetMouseButtonDown(0) && level2Active == 1 && guiText.HitTest(Input.mousePosition))
		{
			print("I'm hit, I'M HIT!! GOING DOWN!!!");
			this.GetComponent< GUIText >().color = Color.red;
			Application.LoadLevel("Level2Main");


		}
	}

}
