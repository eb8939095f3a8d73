/// <summary>
/// Rewards of a stage.
/// </summary>
public class LevelManager
{
	public int calculateStageCompletionCash()
	{
		return 100 + 20 * PreferenceManager.getLevelNumber();
	}

	/// <summary>
	/// One coin for each 25 health left.
	/// </summary>
	public int calculateStagebonus(float health)
	{
		return (int)(health / 25);
	}
}
