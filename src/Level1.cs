/*
 * Loads the main scene when this GUIText is clicked, after tinting it red.
 */
using UnityEngine;

public class Level1 : MonoBehaviour {

	void Update () {
		if ( Input.GetMouseButtonDown(0) && guiText.HitTest(Input.mousePosition))
		{
			print("I'm hit, I'M HIT!! GOING DOWN!!!");
			this.GetComponent< GUIText >().color = Color.red;
			Application.LoadLevel("main");
		}
	}

}
