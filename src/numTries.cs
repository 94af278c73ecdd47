/*
 * On start, shows the stored Level1Attempts count, zero if never saved, in this GUIText.
 */
using UnityEngine;

public class numTries : MonoBehaviour {
	// Use this for initialization
	void Start () {
		print ("STARTTTT");
		int val = PlayerPrefs.GetInt("Level1Attempts");
		guiText.text = System.Convert.ToString(val);
	}
}
