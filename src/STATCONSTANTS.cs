/// <summary>
/// Store and gun figures, indexed by gun id - 1.
/// </summary>
public class STATCONSTANTS
{
	public static int[] GunLevelStep = { 7, 7, 7, 7 };
	public static int[] gunCoinPrice = { 0, 30, 60, 90 };
	public static int[] GunRateBasePrice = { 300, 400, 500, 600 };
	public static int[] GunRatePriceStep = { 100, 120, 140, 160 };
	public static int[] gunAttack = { 10, 15, 20, 25, 30 };
}
