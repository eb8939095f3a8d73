/*
 * Times intervals with a Stopwatch created in Start, so startTime must follow Start; stopTime
 * returns rounded seconds.
 */
using System.Diagnostics;
using UnityEngine;

public class Timer : MonoBehaviour
{

    private Stopwatch stopwatch;
    private double seconds;

    void Start()
    {
        stopwatch = new Stopwatch();
    }

    public void startTime()
    {
        stopwatch.Reset();
        stopwatch.Start();
    }

    public float stopTime()
    {
		   
        stopwatch.Stop();
        seconds = stopwatch.Elapsed.TotalSeconds;
        UnityEngine.Debug.Log("******Time-Elapsed::::" + seconds);
        // For example, 2.6 seconds returns 3.
        return Mathf.Round((float)seconds);
    }
}
