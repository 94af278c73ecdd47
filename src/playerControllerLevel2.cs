/*
 * Moves the level-two player sprite sideways from arrow keys or touch calls, and handles its death
 * and win. Update reads keys each frame, while touchLeft and touchRight take a double step or a
 * single step depending on the flag from setTeleport. Any step that would pass x = -15 or 15 is
 * refused. A trigger other than Finish kills the player, after which the sprite fades. Once it is
 * fully transparent, the attempt count rises once and the level2Controller on Main Camera pauses
 * the level. Reaching Finish alive plays the first clip and reports the win.
 */
using UnityEngine;

public class playerControllerLevel2 : MonoBehaviour {
	/// <summary>
	/// 15/6 gives 2.5 world units per step, so moving from x = 0 to the right gives 2.5, and a
	/// teleport moves 5.
	/// </summary>
	public float horizontalMoveUnit = 15.0f/6f;
	public AudioClip[] Clips;
	bool playerAlive = true;
	private bool shouldTeleport;
	public float alphaDecreaserVal = 1000;
	/// <summary>
	/// Latch so the attempt count and pause run once, even though alpha keeps falling below zero on
	/// later frames.
	/// </summary>
	bool shouldUpdate;

	// Use this for initialization
	void Start () {
		shouldUpdate = true;
	}

	// Update is called once per frame
	void Update () {
		updateMovement ();

		if (!playerAlive) {
			Color currColor = GetComponent<SpriteRenderer> ().color;
			if (currColor.a <= 0 && shouldUpdate) {
				shouldUpdate = false;

				int currtries = PlayerPrefs.GetInt("Level2Attempts");
				currtries = currtries+ 1;
				PlayerPrefs.SetInt("Level2Attempts", currtries);
				
				GameObject controller = GameObject.Find ("Main Camera");
				level2Controller tempController = (level2Controller)controller.GetComponent (typeof(level2Controller));
				tempController.shouldUpdateEnemies = false;
				tempController.pauseLevel();
			}

			// Alpha drops by one per second of frame time and is never clamped, so an opaque
			// sprite reaches 0 after about a second.
			currColor.a = currColor.a-1*Time.deltaTime;

			GetComponent<SpriteRenderer> ().color = currColor;
		}
	}

	public void teleportLeft(){
		Vector3 playerPosition = transform.position;

		// At x = -10, -15 + 5 = -10 and -10 < -10 is false, so the jump lands exactly on the -15
		// edge.
		if (playerPosition.x < -15 + horizontalMoveUnit*2) {
			return;
		}

		transform.position = new Vector3 (transform.position.x - horizontalMoveUnit*2, transform.position.y, transform.position.z);
	}

	public void teleportRight(){
		Vector3 playerPosition = transform.position;
		
		if (playerPosition.x > 15 - horizontalMoveUnit*2) {
			return;
		}
		
		transform.position = new Vector3 (transform.position.x + horizontalMoveUnit*2, transform.position.y, transform.position.z);
	}

	public void moveRight(){
		Vector3 playerPosition = transform.position;

		// At x = 12.5 the test 12.5 > 12.5 fails, so the step reaches 15, and any further right
		// step is ignored.
		if (playerPosition.x > 15 - horizontalMoveUnit) {
			return;
		}

		transform.position = new Vector3 (transform.position.x + horizontalMoveUnit, transform.position.y, transform.position.z);
	}

	public void moveLeft(){
		Vector3 playerPosition = transform.position;
		
		if (playerPosition.x < -15 + horizontalMoveUnit) {
			return;
		}
		
		transform.position = new Vector3 (transform.position.x - horizontalMoveUnit, transform.position.y, transform.position.z);
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Only a living player wins; a dead one touching the finish falls to the return below.
		if(playerAlive && other.gameObject.CompareTag("Finish")){
			Debug.Log ("Win");
			GameObject controller = GameObject.Find ("Main Camera");
			level2Controller tempController = (level2Controller)controller.GetComponent (typeof(level2Controller));
			tempController.stopMusic();
			audio.clip = Clips [0];
			audio.Play ();
			tempController.levelWon();
			return;
		}

		// Once dead, later triggers return here, so stopMusic and the death state are not
		// repeated.
		if (!playerAlive) {
			return;
		}

		Debug.Log ("OnTrigger");

		GameObject controller2 = GameObject.Find ("Main Camera");
		level2Controller tempController2 = (level2Controller)controller2.GetComponent (typeof(level2Controller));
		tempController2.stopMusic();

		// Stops enemies at once, and because playerAlive is now false, Update starts the fade on
		// the next frame.
		tempController2.shouldUpdateEnemies = false;
		playerAlive = false;
	}

	void updateMovement(){
		if(playerAlive){
			// With down held, left and right are tested separately, so pressing both in one frame
			// moves left then right; otherwise left takes priority.
			if (Input.GetKey ("down")) {
				if (Input.GetKeyDown("left")){
					moveLeft ();
				}
				
				if (Input.GetKeyDown("right")){
					moveRight ();
				}
			}
			else
			{
				if (Input.GetKeyDown ("left")) {
					moveLeft ();
					print (string.Format ("Left {0}", Time.realtimeSinceStartup));
				}
				else if (Input.GetKeyDown ("right")) {
					print (string.Format ("Right {0}", Time.realtimeSinceStartup));
					moveRight ();
				}
			}
		}
	}

	public void touchLeft(){
		// shouldTeleport starts false, so touches take single steps until setTeleport(true) is
		// called.
		if (shouldTeleport == true) {
			teleportLeft ();
		} else {
			moveLeft ();
		}
	}

	public void touchRight(){
		if (shouldTeleport == true) {
			teleportRight ();
		} else {
			moveRight ();
		}
	}

	public void setTeleport(bool teleVal)
	{
		shouldTeleport = teleVal;
	}
}
