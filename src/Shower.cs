/*
 * Particles emit only while this object is held pressed.
 */
using UnityEngine;

public class Shower : MonoBehaviour
{

    public GameObject particles;

    void OnPress(bool isPress)
    {
        particles.GetComponent<ParticleEmitter>().emit = isPress;
    }
}
