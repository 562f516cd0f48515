/*
 * Resizes and places four boundary colliders every frame from the camera's screen edges in world
 * units, so the walls track the visible area and the screen size.
 */
using UnityEngine;

[System.Serializable]
public class GameSetup : MonoBehaviour {

	public Camera mainCam;

	public BoxCollider2D topWall;
	public BoxCollider2D rightWall;
	public BoxCollider2D leftWall;
	public BoxCollider2D bottomWall;
	public virtual void Update () {
		
		topWall.size = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width * 2, 0, 0)).x, 1);
		// Centered half a unit above the top screen edge, so the 1-unit-thick wall lies just
		// outside the view.
		topWall.center = new Vector2(0, mainCam.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y + 0.5f);
		
		bottomWall.size = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width * 10, 0, 0)).x, 1);
		// Unlike the top wall, this one is centered on the camera's x, so it follows sideways
		// scrolling.
		bottomWall.center = new Vector2(mainCam.transform.position.x, mainCam.ScreenToWorldPoint(new Vector3(0, 0, 0)).y - 0.5f);
		
		rightWall.size = new Vector2(1, mainCam.ScreenToWorldPoint(new Vector3(0, Screen.height * 2, 0)).y);
		rightWall.center = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x + 0.5f, 0);
		
		leftWall.size = new Vector2(1, mainCam.ScreenToWorldPoint(new Vector3(0, Screen.height * 2, 0)).y);
		leftWall.center = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(0, 0, 0)).x - 0.5f, 0);
		
	}
	
	public virtual void Main() {
	}
}
