using System;
using UnityEngine;

[System.Serializable]
public class SplashScript : MonoBehaviour
{
    public bool fadeIn;

    public GameObject fadeObject;

    public GameObject BG;

    /// <summary>
    /// Timeline: 0.5s wait, sound and fade-in for 2s, fade-out for 1s, then load "UseOuya"; about
    /// 3.5s in total.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        // Plays the AudioSource on this object; the sound starts at the same moment as the
        // fade-in.
        this.audio.Play();
        this.fadeIn = true;
        yield return new WaitForSeconds(2f);
        this.fadeIn = false;
        yield return new WaitForSeconds(1f);
        UnityEngine.Application.LoadLevel("UseOuya");
    }

    public virtual void Update()
    {
        float fadeInAlpha;
        Color fadeInColor;
        float fadeInScaleX;
        Vector3 fadeInScaleXVector;
        float fadeInScaleY;
        Vector3 fadeInScaleYVector;
        float fadeOutAlpha;
        Color fadeOutColor;
        float fadeOutScaleX;
        Vector3 fadeOutScaleXVector;
        float fadeOutScaleY;
        Vector3 fadeOutScaleYVector;
        if (this.fadeIn)
        {
            // Moves alpha a third of the way to 0 each frame, e.g. 1 -> 0.667 -> 0.444; the speed
            // depends on frame rate.
            fadeInAlpha = ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color.a +
                (0 - ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color.a) / 3;
            fadeInColor = ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color;
            fadeInColor.a = fadeInAlpha;
            ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color = fadeInColor;
            // Background scale eases a third of the way toward 3 per frame, e.g. 1 -> 1.667 ->
            // 2.111.
            fadeInScaleX = this.BG.transform.localScale.x + (3 - this.BG.transform.localScale.x) / 3;
            fadeInScaleXVector = this.BG.transform.localScale;
            fadeInScaleXVector.x = fadeInScaleX;
            this.BG.transform.localScale = fadeInScaleXVector;
            fadeInScaleY = this.BG.transform.localScale.y + (3 - this.BG.transform.localScale.y) / 3;
            fadeInScaleYVector = this.BG.transform.localScale;
            fadeInScaleYVector.y = fadeInScaleY;
            this.BG.transform.localScale = fadeInScaleYVector;
        }
        else
        {
            // This branch also runs before fadeIn turns on, holding alpha near 1 and scale near 1
            // during the first 0.5s.
            fadeOutAlpha = ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color.a +
                 (1 - ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color.a) / 3;
            fadeOutColor = ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color;
            fadeOutColor.a = fadeOutAlpha;
            ((SpriteRenderer)this.fadeObject.GetComponent(typeof(SpriteRenderer))).color = fadeOutColor;
            // Scale returns to 1 more slowly, a fifth of the gap per frame.
            fadeOutScaleX = this.BG.transform.localScale.x + (1 - this.BG.transform.localScale.x) / 5;
            fadeOutScaleXVector = this.BG.transform.localScale;
            fadeOutScaleXVector.x = fadeOutScaleX;
            this.BG.transform.localScale = fadeOutScaleXVector;
            fadeOutScaleY = this.BG.transform.localScale.y + (1 - this.BG.transform.localScale.y) / 5;
            fadeOutScaleYVector = this.BG.transform.localScale;
            fadeOutScaleYVector.y = fadeOutScaleY;
            this.BG.transform.localScale = fadeOutScaleYVector;
        }
    }
}
