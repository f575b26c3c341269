// A plain stand-in for the Unity engine's audio mixer.
using System.Collections.Generic;

namespace UnityEngine.Audio;

public class AudioMixer : Object
{
    public readonly Dictionary<string, float> exposed = new();

    public bool SetFloat(string name, float value)
    {
        if (!exposed.ContainsKey(name)) return false;
        exposed[name] = value;
        return true;
    }
}
