/*
 * Moves the player sprite in fixed horizontal steps kept within x −15 to 15. Input comes from
 * arrow keys and from the camera controller or touch buttons. Touching a Finish-tagged trigger
 * stops the music, plays the first clip and calls levelWon. Any other trigger stops the music and
 * the scrolling and marks the player dead. While dead, Update fades the sprite, and once alpha
 * reaches zero it counts an attempt and calls pauseLevel on the MainCamera's CameraController.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float horizontalMoveUnit = 2.5f;
	/// <summary>
	/// Only ever set to false here, so only the first hit or win is handled.
	/// </summary>
	private bool playerAlive = true;
	public float alphaDecreaserVal = 0.05f;
	public AudioClip[] Clips;
	private bool shouldTeleport;

	/// <summary>
	/// Keeps the attempt count and pauseLevel to one call while alpha keeps dropping below zero.
	/// </summary>
	private bool shouldUpdate;
	
	// Use this for initialization
	void Start () {
		shouldUpdate = true;
	}
	
	// Update is called once per frame
	void Update () {

		updateMovement();

		if (!playerAlive) {
			Color currAlpha = this.GetComponent<SpriteRenderer>().color;

      
			// Alpha falls by 1 per second, so a full sprite takes about one second to reach zero.
			if (currAlpha.a <= 0 && shouldUpdate)
			{
				shouldUpdate = false;
				
				// GetInt gives 0 for a missing key, so the first death stores 1.
				int fails = PlayerPrefs.GetInt("Level1Attempts") + 1;
				PlayerPrefs.SetInt("Level1Attempts", fails);
				GameObject cameraObj = GameObject.Find("MainCamera");
				CameraController controller = (CameraController)cameraObj.GetComponent(typeof(CameraController));
				controller.shouldUpdateEnemies = false;
				controller.pauseLevel();

			}
			
			currAlpha.a -= 1f * Time.deltaTime;
			
			this.GetComponent<SpriteRenderer>().color = currAlpha;
		}
	}

	public void teleportLeft() {
		// With unit 2.5 the jump is 5. x −10 may still jump to −15, but x −12 is refused, so x
		// never goes past −15.
		if (this.transform.position.x < -15 + horizontalMoveUnit*2) {
			return;
		}
		this.transform.position = new Vector3(this.transform.position.x - horizontalMoveUnit*2, this.transform.position.y, this.transform.position.z);
	}

	public void teleportRight() {
		if (this.transform.position.x > 15 - horizontalMoveUnit*2) {
			return;
		}
		this.transform.position = new Vector3(this.transform.position.x + horizontalMoveUnit*2, this.transform.position.y, this.transform.position.z);
	}

	public void moveRight(){
		// Refused above 12.5, so a step from 12.5 lands exactly on 15.
		if (this.transform.position.x > 15 - horizontalMoveUnit) {
			return;
		}
		this.transform.position = new Vector3(this.transform.position.x + horizontalMoveUnit, this.transform.position.y, this.transform.position.z);
	}

	public void moveLeft(){
		if (this.transform.position.x < -15 + horizontalMoveUnit) {
			return;
		}
		this.transform.position = new Vector3(this.transform.position.x - horizontalMoveUnit, this.transform.position.y, this.transform.position.z);
	}

	void OnTriggerEnter2D (Collider2D other) {
		// The finish item wins the level for a living player; any other trigger counts as a hit.
		if (playerAlive && other.gameObject.CompareTag("Finish")) {
			Debug.Log("Win");
			GameObject cameraObj = GameObject.Find("MainCamera");
			CameraController controller = (CameraController)cameraObj.GetComponent(typeof(CameraController));
			controller.stopMusic();
			// Clips needs at least one entry.
			this.audio.clip = Clips[0];
			this.audio.Play();
			controller.levelWon();
		}
		else
		{

		
		if (playerAlive) {
			Debug.Log("OnTrigger");
			GameObject cameraObj = GameObject.Find("MainCamera");
			CameraController controller = (CameraController)cameraObj.GetComponent(typeof(CameraController));
			controller.stopMusic();
			controller.shouldUpdateEnemies = false;

			playerAlive = false;
		}
		}
	}

	private void updateMovement() {

    // GetKeyDown fires only on the press frame, so holding an arrow gives one step. With down
    // held, left and right can both act in one frame; otherwise left wins.
    if (Input.GetKey("down"))
	  {
			if(Input.GetKeyDown("left"))
			{
				moveLeft();
			}
			if(Input.GetKeyDown("right"))
			{
				moveRight();
			}
    }
    else if (Input.GetKeyDown("left"))
	  {
		moveLeft();
		print("Left " + Time.realtimeSinceStartup);
    }
    else if (Input.GetKeyDown("right")) 
	  {
		print("Right " + Time.realtimeSinceStartup);
		moveRight();
	  }

  }

	/// <summary>
	/// Selects whether touchLeft and touchRight teleport a double step or make a normal step.
	/// </summary>
	public void setTeleport(bool teleVal)
  {
	shouldTeleport = teleVal;
  }

	public void touchLeft ()
	{
		if (shouldTeleport)
		{
			teleportLeft();
		}
		else
		{
		moveLeft();
		}

	}

	public void touchRight ()
	{
		if (shouldTeleport)
		{
			teleportRight();
		}
		else
		{
		moveRight();
		}
	}
}
