/*
 * Waits the given seconds in real time, checked each frame, so changes to Time.timeScale do not
 * stretch it.
 */
using System.Collections;
using UnityEngine;

public static class MyCouroutine
{
    public static IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }
}
