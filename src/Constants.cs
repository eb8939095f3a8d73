/// <summary>
/// Game state shared by the scripts across screens.
/// </summary>
public class Constants
{
	public enum Android_Scene
	{
		LOADING,
		MENU,
		STORE,
		GAMEPLAY,
		LEVELFAILCOMPLETE
	}

	public enum Medals
	{
		GOLD,
		SILVER,
		BRONZE
	}

	public const int SHOW_RATEUS_VALUE = 3;
	public const int TIME_PER_KILL = 5;

	public static Android_Scene Current_Scene;
	public static bool LevelSwitchFromMenu;
	public static bool StoreFromMenu;
	public static bool IsFirstTime;
	public static bool CashSelected;
	public static bool isGotHit;
	public static bool isGameOver;

	public static int totalEnemies;
	public static int totalSpawn;
	public static int killBonus;
	public static int Bullet_Fired;
	public static int RATEUS_COUNTER;

	public static int kill_count_classic1;
	public static int kill_count_classic2;
	public static int kill_count_planeMg;
	public static int kill_count_planeRocket;
	public static int kill_count_copter;
	public static int kill_count_bomberMirage;

	/// <summary>
	/// Clears what one level counts, before the next level or a retry.
	/// </summary>
	public static void reset()
	{
		killBonus = 0;
		kill_count_classic1 = 0;
		kill_count_classic2 = 0;
		kill_count_planeMg = 0;
		kill_count_planeRocket = 0;
		kill_count_copter = 0;
		kill_count_bomberMirage = 0;
		isGameOver = false;
	}
}
