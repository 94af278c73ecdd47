/*
 * Shows the stored Level 2 time as "Ns", rounded to tenths, so 8.76 shows as 8.8.
 */
using UnityEngine;

public class currentScoreLevel2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float currentScore = PlayerPrefs.GetFloat("Level2CurrentScore");
		
		string currentScoreFormatted = string.Format("{0}s", Mathf.Round( currentScore * 10f) / 10f);

		
		guiText.text = currentScoreFormatted;
	}
	

}
