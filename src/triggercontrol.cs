/*
 * Plays two sounds when a collider tagged "ball" enters this trigger, and sets
 * GolfGameManager.isInHole. The manager's Update turns that flag into a cleared level.
 */
using UnityEngine;

[System.Serializable]
public class triggercontrol : MonoBehaviour
{
    public AudioClip ballInHole;
    public AudioClip apSound;
    public AudioSource m_audio;

    void Start()
    {
        this.m_audio = (AudioSource) GetComponent(typeof(AudioSource));
    }
    void OnTriggerEnter(Collider ball)
    {
        // The flag stays set until the manager resets, so later entries do nothing.
        if (!GolfGameManager.isInHole)
        {
            if (ball.gameObject.tag == "ball")
            {
                m_audio.PlayOneShot(this.ballInHole);
                m_audio.PlayOneShot(this.apSound);
                GolfGameManager.isInHole = true;
            }
        }
    }
}
