/*
 * Keeps the player's progress in PlayerPrefs, one key per value, and returns a default while a key
 * is unset. The increment, decrement, update and upgrade methods read the current value (or its
 * default) and store it plus the argument. So on a fresh save, upgradeAirGunRate1(5) stores 40.
 * Flags are kept as ints, 1 for true and 0 for false.
 */
using UnityEngine;

/// <summary>
/// Saved progress, one PlayerPrefs key each.
/// </summary>
public class PreferenceManager
{
	public static int getLevelNumber()
	{
		// A new player starts at level 1.
		return PlayerPrefs.GetInt("LevelNumber", 1);
	}

	public static void setLevelNumber(int level)
	{
		PlayerPrefs.SetInt("LevelNumber", level);
	}

	public static int getPlayerCash()
	{
		// A fresh save starts with 500 cash; coins start at 20.
		return PlayerPrefs.GetInt("PlayerCash", 500);
	}

	public static void incrementPlayerCash(int cash)
	{
		PlayerPrefs.SetInt("PlayerCash", getPlayerCash() + cash);
	}

	public static void decrementPlayerCash(int cash)
	{
		// There is no floor: 100 cash minus 300 stores -200.
		PlayerPrefs.SetInt("PlayerCash", getPlayerCash() - cash);
	}

	public static int getPlayerCoins()
	{
		return PlayerPrefs.GetInt("PlayerCoins", 20);
	}

	public static void incrementPlayerCoins(int coins)
	{
		PlayerPrefs.SetInt("PlayerCoins", getPlayerCoins() + coins);
	}

	public static void decrementPlayerCoins(int coins)
	{
		PlayerPrefs.SetInt("PlayerCoins", getPlayerCoins() - coins);
	}

	public static int getPlayeHealth()
	{
		return PlayerPrefs.GetInt("PlayerHealth", 100);
	}

	public static void UpdatePlayerHealth(int health)
	{
		// The argument is added, not stored as is: with saved health 100, UpdatePlayerHealth(20)
		// stores 120, and a negative argument lowers it.
		PlayerPrefs.SetInt("PlayerHealth", getPlayeHealth() + health);
	}

	public static int getPlayePower()
	{
		return PlayerPrefs.GetInt("PlayerPower", 100);
	}

	public static void UpdatePlayerPower(int power)
	{
		PlayerPrefs.SetInt("PlayerPower", getPlayePower() + power);
	}

	/// <summary>
	/// Fire rates exist for guns 1 to 4 only, each starting at 35.
	/// </summary>
	public static int getAirGunRate1()
	{
		return PlayerPrefs.GetInt("AirGunRate1", 35);
	}

	public static int getAirGunRate2()
	{
		return PlayerPrefs.GetInt("AirGunRate2", 35);
	}

	public static int getAirGunRate3()
	{
		return PlayerPrefs.GetInt("AirGunRate3", 35);
	}

	public static int getAirGunRate4()
	{
		return PlayerPrefs.GetInt("AirGunRate4", 35);
	}

	public static void upgradeAirGunRate1(int rate)
	{
		PlayerPrefs.SetInt("AirGunRate1", getAirGunRate1() + rate);
	}

	public static void upgradeAirGunRate2(int rate)
	{
		PlayerPrefs.SetInt("AirGunRate2", getAirGunRate2() + rate);
	}

	public static void upgradeAirGunRate3(int rate)
	{
		PlayerPrefs.SetInt("AirGunRate3", getAirGunRate3() + rate);
	}

	public static void upgradeAirGunRate4(int rate)
	{
		PlayerPrefs.SetInt("AirGunRate4", getAirGunRate4() + rate);
	}

	public static int getAirGunAttack(string gun)
	{
		// The key is "AirGunAttack" followed by the gun string, so gun "2" reads "AirGunAttack2";
		// every gun starts at 10.
		return PlayerPrefs.GetInt("AirGunAttack" + gun, 10);
	}

	public static void upgradeAirGunAttack(string gun, int attack)
	{
		PlayerPrefs.SetInt("AirGunAttack" + gun, getAirGunAttack(gun) + attack);
	}

	/// <summary>
	/// Gun 1 is unlocked from the start.
	/// </summary>
	public static bool getIsGunUnLocked(int gun)
	{
		// Only gun 1 defaults to unlocked; any stored value other than 1 reads as locked.
		return PlayerPrefs.GetInt("GunUnLocked" + gun, gun == 1 ? 1 : 0) == 1;
	}

	public static void setIsGunUnLocked(int gun, bool unlocked)
	{
		PlayerPrefs.SetInt("GunUnLocked" + gun, unlocked ? 1 : 0);
	}

	public static int getSelectedGun()
	{
		return PlayerPrefs.GetInt("SelectedGun", 1);
	}

	public static void setSelectedGun(int gun)
	{
		PlayerPrefs.SetInt("SelectedGun", gun);
	}

	/// <summary>
	/// Air strike, invisibility and mines levels all start at 0.
	/// </summary>
	public static int getAirStrikeLevel()
	{
		return PlayerPrefs.GetInt("AirStrikeLevel", 0);
	}

	public static void upgradeAirStrikeLevel(int level)
	{
		PlayerPrefs.SetInt("AirStrikeLevel", getAirStrikeLevel() + level);
	}

	public static int getInvisiabilityLevel()
	{
		return PlayerPrefs.GetInt("InvisiabilityLevel", 0);
	}

	public static void upgradeInvisiabilityLevel(int level)
	{
		PlayerPrefs.SetInt("InvisiabilityLevel", getInvisiabilityLevel() + level);
	}

	public static int getMinesLevel()
	{
		return PlayerPrefs.GetInt("MinesLevel", 0);
	}

	public static void upgradeMinesLevel(int level)
	{
		PlayerPrefs.SetInt("MinesLevel", getMinesLevel() + level);
	}

	public static int getUntouchable()
	{
		return PlayerPrefs.GetInt("Untouchable", 0);
	}

	public static void upgradeUntouchable(int count)
	{
		PlayerPrefs.SetInt("Untouchable", getUntouchable() + count);
	}

	public static bool getStoreTutorialShown()
	{
		// Any stored value other than 1 reads as not shown.
		return PlayerPrefs.GetInt("StoreTutorialShown", 0) == 1;
	}

	public static void setStoreTutorialShowin()
	{
		PlayerPrefs.SetInt("StoreTutorialShown", 1);
	}

	public static bool HasLogIn
	{
		get { return PlayerPrefs.GetInt("HasLogIn", 0) == 1; }
		set { PlayerPrefs.SetInt("HasLogIn", value ? 1 : 0); }
	}

	public static bool HasRatedUs
	{
		// Read only; this class never writes the "HasRatedUs" key.
		get { return PlayerPrefs.GetInt("HasRatedUs", 0) == 1; }
	}

	/// <summary>
	/// Removing ads is a purchase, so the game only reads it.
	/// </summary>
	public static bool AdsRemoved
	{
		get { return PlayerPrefs.GetInt("AdsRemoved", 0) == 1; }
	}

	public static float getAirGunCapacity1()
	{
		// Capacities grow by 5 from gun to gun, from 30 for gun 1 to 50 for gun 5.
		return PlayerPrefs.GetFloat("AirGunCapacity1", 30);
	}

	public static float getAirGunCapacity2()
	{
		return PlayerPrefs.GetFloat("AirGunCapacity2", 35);
	}

	public static float getAirGunCapacity3()
	{
		return PlayerPrefs.GetFloat("AirGunCapacity3", 40);
	}

	public static float getAirGunCapacity4()
	{
		return PlayerPrefs.GetFloat("AirGunCapacity4", 45);
	}

	public static float getAirGunCapacity5()
	{
		return PlayerPrefs.GetFloat("AirGunCapacity5", 50);
	}

	public static float getAirGunReloadTime1()
	{
		// Reload times start at 2 for guns 1 and 2, 2.5 for guns 3 and 4, and 3 for gun 5.
		return PlayerPrefs.GetFloat("AirGunReloadTime1", 2);
	}

	public static float getAirGunReloadTime2()
	{
		return PlayerPrefs.GetFloat("AirGunReloadTime2", 2);
	}

	public static float getAirGunReloadTime3()
	{
		return PlayerPrefs.GetFloat("AirGunReloadTime3", 2.5f);
	}

	public static float getAirGunReloadTime4()
	{
		return PlayerPrefs.GetFloat("AirGunReloadTime4", 2.5f);
	}

	public static float getAirGunReloadTime5()
	{
		return PlayerPrefs.GetFloat("AirGunReloadTime5", 3);
	}
}
