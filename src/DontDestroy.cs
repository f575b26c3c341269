/*
 * Keeps the attached game object alive across scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    private void Awake() 
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
