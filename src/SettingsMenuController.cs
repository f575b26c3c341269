using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class SettingsMenuController : MonoBehaviour
{
    public AudioMixer audioMixer;

    //Sets the exposed "volume" parameter of the audio mixer to the value of the volume slider
    public void SetVolume(float volume) 
    {
        // This only works if the mixer exposes a parameter named exactly "volume"; the value is
        // sent unchanged, so the slider range must match the parameter's units.
        audioMixer.SetFloat("volume", volume);
    }
}
