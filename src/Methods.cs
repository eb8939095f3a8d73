using UnityEngine;

/// <summary>
/// Small helpers for sounds and pausing.
/// </summary>
public class Methods
{
	public static void playSound(AudioSource source)
	{
		if (source)
			source.Play();
	}

	public static void stopSound(AudioSource source)
	{
		if (source)
			source.Stop();
	}

	public static bool isPaused()
	{
		return Time.timeScale == 0;
	}

	public static void resumeGame()
	{
		Time.timeScale = 1;
	}
}
