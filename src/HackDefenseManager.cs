using UnityEngine;

/// <summary>
/// Closes the app as soon as TimeProtection reports a speed hack.
/// </summary>
public class HackDefenseManager : MonoBehaviour {
    // Use this for initialization
    void Start() {
        // Never unsubscribed, so the static event keeps this object referenced.
        TimeProtection.onSpeedHackDetect += OnSpeedHackDetect;
    }

    void OnSpeedHackDetect() {
        Application.Quit();
    }
}
