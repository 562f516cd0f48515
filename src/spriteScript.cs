/*
 * Copies PlayerScript's static state into the Animator each frame and plays the attached audio on
 * a new high score.
 */
using UnityEngine;

[System.Serializable]
public class spriteScript : MonoBehaviour
{
    public Animator animator;

    public GameObject thePlayer;

    public bool playedSound;

    public virtual void Start()
    {
        this.thePlayer = GameObject.FindGameObjectWithTag("player_main");
        this.animator = this.GetComponent<Animator>();
    }

    public virtual void Update()
    {
        // The Animator receives 1 or 0, not a bool.
        if (PlayerScript.touchingGround) this.animator.SetInteger("touchingGround", 1);
        else this.animator.SetInteger("touchingGround", 0);
        // playedSound latches, so the sound plays at most once per instance.
        if (PlayerScript.score > PlayerScript.highScore && !this.playedSound)
        {
            this.audio.Play();
            this.playedSound = true;
        }
    }
}
