/*
 * Keeps the attached audio's playback position across scene loads through the PlayerPrefs key
 * "audioTime".
 */
using UnityEngine;

[System.Serializable]
public class AudioScript : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		
		audio.time = PlayerPrefs.GetInt("audioTime");
		
	}
	
	public virtual void Update () {
		
		// Truncates to whole seconds: 12.8 s is saved as 12.
		PlayerPrefs.SetInt("audioTime", (int)audio.time);
		
	}
	
	public virtual void OnApplicationQuit () {
		
		PlayerPrefs.SetInt("audioTime", 0);
		
	}
	public virtual void Main() {
	}
}
