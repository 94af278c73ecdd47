/*
 * Loads the credits scene when this GUIText is clicked, tinting it red.
 */
using UnityEngine;

public class goToCreditScene : MonoBehaviour {

	void Update () {
		if ( Input.GetMouseButtonDown(0) && guiText.HitTest(Input.mousePosition))
		{
			this.GetComponent< GUIText >().color = Color.red;
			Application.LoadLevel("credits");
		}
	}

}
