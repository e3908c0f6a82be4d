/*
 * Provides a UI frame delta that ignores Time.timeScale. Init must run before Update so that
 * lastRealTime has a starting value.
 */
using UnityEngine;

public static class tk2dUITime
{
    private static double lastRealTime;

    private static float _deltaTime = 1f / 60;
    public static float deltaTime
    {
        get
        {
            return _deltaTime;
        }
    }

    public static void Init()
    {
        lastRealTime = Time.realtimeSinceStartup;

        _deltaTime = Time.maximumDeltaTime;
    }

    public static void Update()
    {
        float currentRealTime = Time.realtimeSinceStartup;

        // Dividing by a near-zero scale would blow up, so measure real elapsed time, capped at
        // 1/15 s.
        if (Time.timeScale < 0.001f)
        {
            _deltaTime = Mathf.Min(1f / 15, (float)(currentRealTime - lastRealTime));
        }
        else
        {
            // For example, a delta of .01 at a scale of .5 gives .02.
            _deltaTime = Time.deltaTime / Time.timeScale;
        }

        lastRealTime = currentRealTime;
    }
}
