/*
 * Runs Level 2 from the camera. Taps move the Player object's playerControllerLevel2 toward the
 * tapped screen half. Items scroll down at 20 units/s, while special enemies change speed near the
 * top and bottom view edges. The background and visualizer colors swap between black and white
 * around 14 s and 27.84 s into the scene. levelWon and pauseLevel stop scrolling, save the timer
 * as the Level 2 score and load Level2Pause after a delay.
 */
using UnityEngine;

public class level2Controller : MonoBehaviour {
	
	private GameObject[] enemies;
	private GameObject[] enemySpecialUp;
	private GameObject[] enemySpecialDown;

	private GameObject[] Visualizer1;
	private GameObject[] Visualizer2;

	private GameObject[] playerItems;
	
	public bool shouldUpdateEnemies = true;
	
	private float timer;

	float screenWidth = Screen.width;

	/// <summary>
	/// World y of the view's top edge, set in Start; -heightCamera is used as the matching lower
	/// bound.
	/// </summary>
	private float heightCamera;

	private Color bkgLerpedColor;
	private Color visLerpedColor;

	private playerControllerLevel2 playerHandler;

	private float StartSceneTime;
	
	public void stopMusic() {
		this.audio.Pause();
	}
	
	void EndLevel()
	{
		Application.LoadLevel("Level2Pause");
	}
	
	/// <summary>
	/// EndLevel only changes scene, so the saved score is the timer at this call.
	/// </summary>
	public void pauseLevel() {
		shouldUpdateEnemies = false;
		PlayerPrefs.SetFloat("Level2CurrentScore", timer);
		print(timer);
		Invoke("EndLevel", .25f);
	}

	/// <summary>
	/// Saves the score now, so the 2 s delay before EndLevel is not counted.
	/// </summary>
	public void levelWon()
	{
		shouldUpdateEnemies = false;
		PlayerPrefs.SetFloat("Level2CurrentScore", timer);
		Invoke("EndLevel", 2f);
	}

	// Use this for initialization
	void Start () {
		shouldUpdateEnemies = true;
		print("START LEVEL 2");
		// Time.time counts from application start; subtracting this gives time within the scene.
		StartSceneTime = Time.time;
		
		enemies = GameObject.FindGameObjectsWithTag("enemy");
		enemySpecialDown = GameObject.FindGameObjectsWithTag("enemySpecialDown");
		enemySpecialUp = GameObject.FindGameObjectsWithTag("enemySpecialUp");
		playerItems = GameObject.FindGameObjectsWithTag("Finish");

		Visualizer1 = GameObject.FindGameObjectsWithTag("Visualizer1");
		Visualizer2 = GameObject.FindGameObjectsWithTag("Visualizer2");

		// Viewport (1,1) is the top-right corner of the view.
		Vector3 worldCoordinatesTopRightCam = camera.ViewportToWorldPoint(new Vector3(1,1,0));

		print(worldCoordinatesTopRightCam);

		heightCamera = worldCoordinatesTopRightCam.y;

		camera.backgroundColor = Color.white;

		for (int i = 0; i < Visualizer1.Length; i++) {
			Visualizer1[i].GetComponent< SpriteRenderer >().color = Color.red;
		}
		for (int i = 0; i < Visualizer2.Length; i++) {
			Visualizer2[i].GetComponent< SpriteRenderer >().color = Color.red;
		}
		
		GameObject playerObj = GameObject.Find("Player");
		playerHandler = (playerControllerLevel2)playerObj.GetComponent(typeof(playerControllerLevel2));
	}

		// Update is called once per frame
	void Update () {

		//touching
		if (shouldUpdateEnemies && Input.GetMouseButtonDown(0)) {
			if (Input.mousePosition.x <= screenWidth / 2) {
				playerHandler.moveLeft();
			} else {
				playerHandler.moveRight();
			}
		}
		
		float sceneTime = Time.time - StartSceneTime;

		// Lerp clamps its factor. Before 14 s the background is white and the bars are black, 14.5
		// s gives mid grey, and from 15 s the background is black and the bars are white.
		if (sceneTime < 15)
		{
			bkgLerpedColor = Color.Lerp(Color.white, Color.black, sceneTime-14);
			visLerpedColor = Color.Lerp(Color.black, Color.white, sceneTime-14);

			for (int i = 0; i < Visualizer1.Length; i++) {
				Visualizer1[i].GetComponent< SpriteRenderer >().color = visLerpedColor;
			}
			for (int i = 0; i < Visualizer2.Length; i++) {
				Visualizer2[i].GetComponent< SpriteRenderer >().color = visLerpedColor;
			}

		}

		else if (sceneTime < 29)
		{
			// Holds black until 27.84 s, then fades to white by 28.84 s. From 29 s no branch runs,
			// so the last colors stay.
			bkgLerpedColor = Color.Lerp(Color.black, Color.white, sceneTime-27.84f);

			visLerpedColor = Color.Lerp(Color.white, Color.black, sceneTime-27.84f);

			for (int i = 0; i < Visualizer1.Length; i++) {
				Visualizer1[i].GetComponent< SpriteRenderer >().color = visLerpedColor;
			}
			for (int i = 0; i < Visualizer2.Length; i++) {
				Visualizer2[i].GetComponent< SpriteRenderer >().color = visLerpedColor;
			}
		}

		// Set every frame from the stored color, which keeps its last value after 29 s.
		camera.backgroundColor = bkgLerpedColor;

		// 20 units per second downward; at 60 fps that is about 0.33 units per frame.
		float moveIntensity = Time.deltaTime * -1 * 20f; //The units per frame.
		timer += Time.deltaTime;
		
		if (shouldUpdateEnemies) {
			for (int i = 0; i < enemies.Length; i++) {
				enemies[i].transform.Translate(new Vector2(0, moveIntensity));
			}
			for (int i = 0; i < enemySpecialDown.Length; i++) {
					// With heightCamera 10: y 12 moves at normal speed, y 8 at quarter speed (5
					// units/s), and y 5 at double speed (40 units/s).
					if (enemySpecialDown[i].transform.position.y <= heightCamera - 4) {
						enemySpecialDown[i].transform.Translate(new Vector2(0, moveIntensity*2));
					} else if (enemySpecialDown[i].transform.position.y <= heightCamera) {
						enemySpecialDown[i].transform.Translate(new Vector2(0, moveIntensity*1/4));
					} else {
						enemySpecialDown[i].transform.Translate(new Vector2(0, moveIntensity));
					}

				}

			for (int i = 0; i < enemySpecialUp.Length; i++) {
				// Mirror of the down case: negating moveIntensity moves these upward, slow within
				// 4 units above the bottom edge, then fast.
				if (enemySpecialUp[i].transform.position.y >= -heightCamera + 4) {
						enemySpecialUp[i].transform.Translate(new Vector2(0, -moveIntensity*2));
				} else if (enemySpecialUp[i].transform.position.y >= -heightCamera) {
						enemySpecialUp[i].transform.Translate(new Vector2(0, -moveIntensity*1/4));
				} else {
						enemySpecialUp[i].transform.Translate(new Vector2(0, -moveIntensity));
				}
	
			}

			
			for (int i = 0; i < playerItems.Length; i++) {
				playerItems[i].transform.Translate(new Vector2(0, moveIntensity));
			}
		}
		
	}
}
