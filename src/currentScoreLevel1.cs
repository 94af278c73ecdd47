/*
 * Shows the last stored Level 1 time as "Score: Ns", rounded to tenths, so 12.34 shows as 12.3.
 */
using UnityEngine;

public class currentScoreLevel1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float currentScore = PlayerPrefs.GetFloat("Level1CurrentScore");
		
		string currentScoreFormatted = string.Format("Score: {0}s", Mathf.Round( currentScore * 10f) / 10f);

		
		guiText.text = currentScoreFormatted;
	}
	

}
