/*
 * Holds an array of audio clips assigned in the inspector but plays none of them itself.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip [] Sounds;
    void Start()
    {

    }
    void Update()
    {

    }

}
