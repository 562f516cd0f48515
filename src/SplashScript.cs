/*
 * Runs a timed splash screen. The Start coroutine waits half a second, plays the attached audio,
 * holds fadeIn true for two seconds, clears it, then loads "UseOuya" one second later. Every
 * frame, Update reads that flag and eases the fade sprite's alpha and the background's x and y
 * scale toward targets. Each step covers a fixed fraction of the remaining gap, so values approach
 * their targets without exactly reaching them, at a speed tied to frame rate.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SplashScript : MonoBehaviour
{
    public bool fadeIn;

    public GameObject fadeObject;

    public GameObject BG;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        this.audio.Play();
        // While fadeIn is set, Update clears the overlay and grows the background.
        this.fadeIn = true;
        yield return new WaitForSeconds(2f);
        this.fadeIn = false;
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("UseOuya");
    }

    public virtual void Update()
    {
        if (this.fadeIn)
        {
            // Alpha moves a third of the way to 0 each frame, for example 1 to 0.667 to 0.444.
            float fadeInAlpha = this.fadeObject.GetComponent<SpriteRenderer>().color.a +
                (0 - this.fadeObject.GetComponent<SpriteRenderer>().color.a) / 3;
            Color fadeInColor = this.fadeObject.GetComponent<SpriteRenderer>().color;
            fadeInColor.a = fadeInAlpha;
            this.fadeObject.GetComponent<SpriteRenderer>().color = fadeInColor;
            // Scale moves a third of the way toward 3, for example 1 to 1.667 to 2.111.
            float fadeInScaleX = this.BG.transform.localScale.x + (3 - this.BG.transform.localScale.x) / 3;
            Vector3 fadeInScaleXVector = this.BG.transform.localScale;
            fadeInScaleXVector.x = fadeInScaleX;
            this.BG.transform.localScale = fadeInScaleXVector;
            float fadeInScaleY = this.BG.transform.localScale.y + (3 - this.BG.transform.localScale.y) / 3;
            Vector3 fadeInScaleYVector = this.BG.transform.localScale;
            fadeInScaleYVector.y = fadeInScaleY;
            this.BG.transform.localScale = fadeInScaleYVector;
        }
        else
        {
            // This branch also runs before fadeIn is first set, so the overlay is pushed toward
            // opaque from the first frame.
            float fadeOutAlpha = this.fadeObject.GetComponent<SpriteRenderer>().color.a +
                 (1 - this.fadeObject.GetComponent<SpriteRenderer>().color.a) / 3;
            Color fadeOutColor = this.fadeObject.GetComponent<SpriteRenderer>().color;
            fadeOutColor.a = fadeOutAlpha;
            this.fadeObject.GetComponent<SpriteRenderer>().color = fadeOutColor;
            // Scale returns toward 1 more slowly, covering a fifth of the gap per frame.
            float fadeOutScaleX = this.BG.transform.localScale.x + (1 - this.BG.transform.localScale.x) / 5;
            Vector3 fadeOutScaleXVector = this.BG.transform.localScale;
            fadeOutScaleXVector.x = fadeOutScaleX;
            this.BG.transform.localScale = fadeOutScaleXVector;
            float fadeOutScaleY = this.BG.transform.localScale.y + (1 - this.BG.transform.localScale.y) / 5;
            Vector3 fadeOutScaleYVector = this.BG.transform.localScale;
            fadeOutScaleYVector.y = fadeOutScaleY;
            this.BG.transform.localScale = fadeOutScaleYVector;
        }
    }
}
