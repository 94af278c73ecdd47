/*
 * Keeps the larger of the last Level 1 score and the saved highscore. Missing keys read as 0. The
 * result is shown as "Highscore: Ns" rounded to tenths, so a longer time counts as better.
 */
using UnityEngine;

public class highScoreLevel1 : MonoBehaviour {

	// Use this for initialization
	void Start () {


		float currentScore = PlayerPrefs.GetFloat("Level1CurrentScore");

		float highscore = PlayerPrefs.GetFloat("Level1Highscore");

		if (currentScore > highscore) {
			highscore = currentScore;
			PlayerPrefs.SetFloat("Level1Highscore", highscore); 
		}

		string highScoreFormatted = string.Format("Highscore: {0}s", Mathf.Round( highscore * 10f) / 10f);


		guiText.text = highScoreFormatted;
	}

}
