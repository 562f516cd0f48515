using UnityEngine;

public class ScoreText : MonoBehaviour {

	// Update is called once per frame
	public virtual void Update () {

		// Overwrites the text every frame with a fixed string.
		guiText.text = "Hello world";

	}
}
