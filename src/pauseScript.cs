/*
 * Slides this object horizontally as a pause panel, driven by the static PlayerScript.paused flag.
 * Only x changes.
 */
using UnityEngine;

[System.Serializable]
public class pauseScript : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (PlayerScript.paused)
        {
            // Eases a fifth of the gap per frame. For example, with the camera at 0 and the panel
            // at -30, x becomes -24.
            float shownX = this.transform.position.x +
                       (Camera.main.transform.position.x - this.transform.position.x) / 5;
            var shownPosition = this.transform.position;
            shownPosition.x = shownX;
            this.transform.position = shownPosition;
        }
        else
        {
            // The hidden target stays 30 units left of the camera, so the panel follows a moving
            // camera.
            float hiddenX = this.transform.position.x +
                      (Camera.main.transform.position.x - 30 - this.transform.position.x) / 5;
            var hiddenPosition = this.transform.position;
            hiddenPosition.x = hiddenX;
            this.transform.position = hiddenPosition;
        }
    }
}
