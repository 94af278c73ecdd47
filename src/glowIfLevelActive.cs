/*
 * Turns this GUIText white on start; the flag read is replaced by 1 before the check.
 */
using UnityEngine;

public class glowIfLevelActive : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int level2Active = PlayerPrefs.GetInt("level2Active");
		
		level2Active = 1;
		if (level2Active == 1) {
			guiText.color = Color.white;
		}
	}

}
