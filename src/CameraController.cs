/*
 * Runs Level 1 from the camera. Each frame it scrolls every enemy and Finish-tagged item downward,
 * faster after 22.17 s, and turns a tap in the lower half of the screen into a one-step player
 * move. PlayerController calls stopMusic, levelWon and pauseLevel, and clears shouldUpdateEnemies,
 * which stops both scrolling and tap input. The FinishLevel texts are hidden in Start and revealed
 * by levelWon. EndLevel then saves the elapsed timer as the Level 1 score and loads Level1Pause.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	private GameObject[] onScreenTexts;
	private GameObject[] onScreenTextures;

	private GameObject[] enemies;
	private GameObject[] playerItems;
	private GameObject[] FinishLevel;

	private GameObject leftTut;
	private GameObject rightTut;
	private GameObject teleTut;

	/// <summary>
	/// Public so PlayerController can clear it on a hit; once false, taps are ignored and nothing
	/// scrolls.
	/// </summary>
	public bool shouldUpdateEnemies;

	private float timer;

	private float prevMouseDownX;

	private PlayerController playerHandler;

	/// <summary>
	/// Pixel distance a press must travel sideways in handleMovement to count as a teleport instead
	/// of a step.
	/// </summary>
	private float slack = 100;
	
	private bool gestureActive;
	private bool mouseDown;

	private float mouseDownPosition;
	private float timeMouseDown;

	/// <summary>
	/// Read once when the component is created, so later window resizes are not picked up.
	/// </summary>
	float screenWidth = Screen.width;
	float screenHeight = Screen.height;

	public void stopMusic() {
		this.audio.Pause();
	}

	// Use this for initialization
	void Start () {
		timer = 0.0f;
		// Stores zero under the score key as the level begins.
		PlayerPrefs.SetInt("Level1CurrentScore", (int)timer);
		shouldUpdateEnemies = true;

		onScreenTexts = GameObject.FindGameObjectsWithTag("HudText");
		onScreenTextures = GameObject.FindGameObjectsWithTag("HudTextures");

		enemies = GameObject.FindGameObjectsWithTag("enemy");
		playerItems = GameObject.FindGameObjectsWithTag("Finish");
		FinishLevel = GameObject.FindGameObjectsWithTag("FinishLevel");
		leftTut = GameObject.Find("leftTut");
		rightTut = GameObject.Find("rightTut");
		teleTut = GameObject.Find("teleTut");

		// Alpha 0 hides the win texts until levelWon raises it.
		for (int i = 0; i < FinishLevel.Length; i++)
		{
			Color newColor = FinishLevel[i].GetComponent<GUIText>().color;
			newColor.a = 0;

			FinishLevel[i].GetComponent<GUIText>().color = newColor;
		}


		// Invoke finds methods by name, so renaming glowLeft or glowRight silently stops the
		// tutorial hints.
		Invoke("glowLeft", 2f);
		Invoke("glowRight", 6.2f);

		GameObject playerObj = GameObject.Find("Player");
		// If no object named Player exists, Find returns null and this line throws.
		playerHandler = (PlayerController)playerObj.GetComponent(typeof(PlayerController));
	}

	void glowLeft()
	{
		glowGuide tut = (glowGuide)leftTut.GetComponent(typeof(glowGuide));
		tut.enableGlowTut();
	}

	void glowRight()
	{
		glowGuide tut = (glowGuide)rightTut.GetComponent(typeof(glowGuide));
		tut.enableGlowTut();
	}

	void glowTeleport()
	{
		glowGuide tut = (glowGuide)teleTut.GetComponent(typeof(glowGuide));
		tut.enableGlowTut();
	}


	/// <summary>
	/// With slack 100 and a press at x 300, releasing at x 450 teleports right, and x 350 steps
	/// toward that screen half. Clearing mouseDown makes one press act only once.
	/// </summary>
	void handleMovement() {
		if (mouseDown) {

			if (Input.mousePosition.x > mouseDownPosition + slack) {
				playerHandler.teleportRight();

			} else if (Input.mousePosition.x < mouseDownPosition - slack) {
				playerHandler.teleportLeft();

			} else {
				if (Input.mousePosition.x <= screenWidth / 2) {
					playerHandler.moveLeft();
				} else {
					playerHandler.moveRight();
				}
			}

			mouseDown = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		//touching
		if (shouldUpdateEnemies && Input.GetMouseButtonDown(0)) {
			// Screen y starts at the bottom, so only taps in the lower half move the player; x
			// then picks the side.
			if (Input.mousePosition.y <= screenHeight / 2) {
				if (Input.mousePosition.x <= screenWidth / 2) {
					playerHandler.moveLeft();
				} else {
					playerHandler.moveRight();
				}
			} 
		}
		float speedOfItems = 8;
		// timer counts from scene start, so every run speeds up 22.17 s into the level.
		if (timer > 22.17) {
			speedOfItems = 10;
		}

		// Negative, so Translate moves items down; at 60 fps and speed 8 that is about 0.13 units
		// per frame.
		float moveIntensity = Time.deltaTime * -1 * speedOfItems; //The units per frame.
		// The timer keeps running after scrolling stops, so the value EndLevel saves includes any
		// Invoke delay.
		timer += Time.deltaTime;

		if (shouldUpdateEnemies) {
			for (int i = 0; i < enemies.Length; i++) {
				enemies[i].transform.Translate(new Vector2(0, moveIntensity));
			}
			for (int i = 0; i < playerItems.Length; i++) {
				playerItems[i].transform.Translate(new Vector2(0, moveIntensity));
			}
		}

	}

	public void levelWon()
	{
		shouldUpdateEnemies = false;

		for (int i = 0; i < FinishLevel.Length; i++)
		{
			Color newColor = FinishLevel[i].GetComponent<GUIText>().color;
			newColor.a = 255;

			FinishLevel[i].GetComponent<GUIText>().color = newColor;
		}

		// The texts stay shown for 2 s before EndLevel saves the score and changes scene.
		Invoke("EndLevel", 2f);
	}
	
	void EndLevel()
	{
		PlayerPrefs.SetFloat("Level1CurrentScore", timer);
		Application.LoadLevel("Level1Pause");
	}

	/// <summary>
	/// Called once the death fade ends; EndLevel overwrites this stored value 0.25 s later.
	/// </summary>
	public void pauseLevel() {
		shouldUpdateEnemies = false;
		PlayerPrefs.SetFloat("Level1CurrentScore", timer);
		print(timer);
		Invoke("EndLevel", .25f);
	}





}
