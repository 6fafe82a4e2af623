/*
 * Switches one audio source between a looping run clip and a one-shot jump clip, exposed through a
 * static instance set in Start. jumpSoundNew silences the source, and 0.9 s later plays the jump
 * clip if the player is grounded. 0.2 s after that the looping run clip resumes, unless
 * cancleInvokeRunning stops it first.
 */
using UnityEngine;

public class runAndJumpSound : MonoBehaviour
{
    public AudioClip runningClip;
    public AudioClip jumpClip;
    public static runAndJumpSound mee;
    
    void Start()
    {
        mee = this;
    }

    public void jumpSoundNew()
    {
        audio.clip = null;
        Invoke("jump1Sec", .9f);
    }
   
    public void jump1Sec()
    {
        if (PlyerMStright.mee.isGround)
        {
            print("bbbbbbbbbbbbbbbbb");
            audio.clip = jumpClip;
            audio.Play();
            audio.loop = false;
            Invoke("runningSoundNew", .2f);
        }

        
    }
    public void cancleInvokeRunning()
    {
        CancelInvoke("runningSoundNew");
    }
    
    public void startJumpSou()
    {
        audio.clip = runningClip;
        audio.Play();
        audio.loop = true;
        
    }

    public void runningSoundNew()
    {

        
        audio.clip = runningClip;
        audio.Play();
        audio.loop = true;
        print("yes work...........");
    }

    public void nullAudioJump()
    {

        audio.clip = null;
    }

    void Update()
    {
    }
}
