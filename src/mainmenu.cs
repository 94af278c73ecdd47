/*
 * On a left click that lands on this object's GUIText, turns the text red and loads the menu
 * scene.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if( guiText.HitTest(Input.mousePosition) )
			{
				print ("I'm hit, I'M HIT!! GOING DOWN!!!");
				GetComponent<GUIText>().color = Color.red ;

				Application.LoadLevel("menu");
			}
		}
	}
}
