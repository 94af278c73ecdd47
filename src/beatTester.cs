using UnityEngine;

/// <summary>
/// Logs the time of held arrow keys, which can be used to line up events with the music.
/// </summary>
public class beatTester : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.LeftArrow)) {
			print(Time.realtimeSinceStartup);
			print("Left");
		} else if (Input.GetKey(KeyCode.RightArrow)) {
			print(Time.realtimeSinceStartup);
			print("Right");
		}
	}

}
