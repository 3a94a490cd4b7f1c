/*
 * Makes the attached Animation loop and starts it as soon as the object awakes.
 */
using UnityEngine;

[System.Serializable]
public class wrapmode : MonoBehaviour
{
    public Animation m_animation;

    void Awake()
    {
        m_animation = (Animation) GetComponent(typeof(Animation));
        m_animation.wrapMode = WrapMode.Loop;
        m_animation.Play();
    }
}
