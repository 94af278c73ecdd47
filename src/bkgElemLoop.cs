/*
 * Background element that drifts at a fixed Rigidbody2D velocity. When it has fallen below the
 * camera view, it wraps back to the top edge at its starting viewport x.
 */
using UnityEngine;

public class bkgElemLoop : MonoBehaviour {

	public Vector2 elemVelocity = new Vector2 (0, -1);
	
	private Vector3 startingPos;
	private Vector3 startingPosRelCam;
	
	private Camera cam;
	
	// Use this for initialization
	void Start () {
		startingPos = transform.position;
		this.rigidbody2D.velocity = elemVelocity;
		
		cam = Camera.main;
		
		// Stores the viewport position so the wrap can reuse its x and its depth.
		startingPosRelCam = cam.WorldToViewportPoint(startingPos);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 currPos = transform.position;
		
		// The world y < 0 check filters cheaply; wrapping happens only when even a point one unit
		// higher is below the viewport's bottom edge.
		if (currPos.y < 0) {
			Vector3 newPotentialPos = new Vector3(currPos.x, currPos.y+1, currPos.z);
			
			if (cam.WorldToViewportPoint(newPotentialPos).y < 0) {
				// Viewport y 1 is the top edge of the view.
				transform.position = cam.ViewportToWorldPoint(new Vector3(startingPosRelCam.x, 1, startingPosRelCam.z));
			}
		}
		
		
	}
}
