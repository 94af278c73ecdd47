/*
 * On start, shows the stored Level2Attempts count in this object's GUIText.
 */
using UnityEngine;

public class numTriesLvl2 : MonoBehaviour {
	void Start () {
		print ("STARTTTT");
		int val = PlayerPrefs.GetInt("Level2Attempts");
		guiText.text = System.Convert.ToString(val);
	}
}
