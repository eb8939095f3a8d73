using UnityEngine;

/// <summary>
/// In-game HUD (tag "Hud"): the power readout, and the way to the result screen.
/// </summary>
public class HudScript : MonoBehaviour
{
	public TextMesh powerText;
	public LevelCompleteFailScript levelCompleteFail;

	public void resetPowers()
	{
		powerText.text = PreferenceManager.getPlayePower().ToString();
	}

	public void lvlComplete()
	{
		levelCompleteFail.gameObject.SetActive(true);
	}
}
