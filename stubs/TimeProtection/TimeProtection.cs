// Stand-in for the TimeProtection anti-cheat plug-in: reports a speed hack when the game clock (Time.time)
// runs faster than the device's real clock (EngineHost.DeviceTime), checked after each frame over windows
// of one second of device time.
using System;
using UnityEngine;

public static class TimeProtection
{
    const float Window = 1f;
    const float Tolerance = 1.1f;

    static Action s_onSpeedHackDetect;
    static float s_deviceStart;
    static float s_gameStart;

    public static event Action onSpeedHackDetect
    {
        add
        {
            EngineHost.FrameDone -= Check;
            EngineHost.FrameDone += Check;
            Restart();
            s_onSpeedHackDetect += value;
        }
        remove
        {
            s_onSpeedHackDetect -= value;
        }
    }

    static void Restart()
    {
        s_deviceStart = EngineHost.DeviceTime;
        s_gameStart = Time.time;
    }

    static void Check()
    {
        float device = EngineHost.DeviceTime - s_deviceStart;
        if (device < 0f)
        {
            // The clocks were reset.
            Restart();
            return;
        }
        if (device < Window)
            return;

        float game = Time.time - s_gameStart;
        Restart();
        if (game > device * Tolerance && s_onSpeedHackDetect != null)
            s_onSpeedHackDetect();
    }
}
