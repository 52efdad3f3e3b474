using UnityEngine;

/// <summary>
/// Closes the app as soon as TimeProtection reports a speed hack.
/// </summary>
public class HackDefenseManager : MonoBehaviour {
    // Use this for initialization
    void Start() {
        // Unsubscribed at destroy, so the static event keeps no dead object referenced.
        TimeProtection.onSpeedHackDetect += OnSpeedHackDetect;
    }

    void OnDestroy() {
        TimeProtection.onSpeedHackDetect -= OnSpeedHackDetect;
    }

    void OnSpeedHackDetect() {
        Application.Quit();
    }
}
