/*
 * Flips the mute state of the one assigned audio source each time muteUnmute is called.
 */
using UnityEngine;

public class volumeControl : MonoBehaviour
{
    public AudioSource fonteAudio;
    
    public void muteUnmute() {
        if (fonteAudio.mute == false) {
            fonteAudio.mute = true;
        }
        else {
            fonteAudio.mute = false;
        }
    }
}
