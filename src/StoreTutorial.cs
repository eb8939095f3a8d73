/*
 * Drives the first-visit store tutorial as a fixed chain of dialogs over a dimming background:
 * welcome, gun upgrade, success, shield upgrade, success, completion. While it runs, all nine
 * listed button colliders are off, and only the one the current step needs is turned back on. The
 * gun and shield steps advance on StoreScript's static events for the gun 1 upgrade and the
 * airstrike upgrade; the others advance through the continue handlers. The last step re-enables
 * every collider and saves the tutorial as shown.
 */
using UnityEngine;

public class StoreTutorial : MonoBehaviour
{
    public GameObject bg;
    public GameObject welcomeDialog;
    public GameObject upgradeGunDialog;
    public GameObject upgradeGunDetailsDialog;
    public GameObject upgradeGunArrow;
    public GameObject upgradeGunSuccessDialog;

    public GameObject upgradeShieldDetailDialog;
    public GameObject upgradeShieldArrow;
    public GameObject upgradeShieldSuccessDialog;

    public GameObject tutorialCompleteDialog;

    public tk2dUIItem btnBack;
    public tk2dUIItem btnGunLeft;
    public tk2dUIItem btnGunRight;
    public tk2dUIItem btnHealthUpgrade;
    public tk2dUIItem btnShieldUpgrade;
    public tk2dUIItem btnUpgradeGun;
    public tk2dUIItem btnBuyGun;
    public tk2dUIItem btnSelectGun;
    public tk2dUIItem btnPlay;

    void Awake()
    {

    }

	/// <summary>
	/// Handlers are subscribed only while the tutorial runs. OnDisable removes them, so they never
	/// accumulate.
	/// </summary>
	void OnEnable()
	{
		// The object turns itself off; SetActive(false) runs OnDisable, and removing handlers that
		// were never added has no effect.
		if (PreferenceManager.getStoreTutorialShown() == true)
		{
			gameObject.SetActive(false);
			return;
		}
		else
		{
			disableColliders();
			bg.SetActive(true);
			welcomeDialog.SetActive(true);
		}

		StoreScript.OnGun1UpgradePressed += OnGunUpgraded;
		StoreScript.OnAirstrikeUpgraded += OnShieldUpgraded;
	}

	void OnDisable()
	{
		StoreScript.OnGun1UpgradePressed -= OnGunUpgraded;
		StoreScript.OnAirstrikeUpgraded -= OnShieldUpgraded;
	}

    private void OnWelcomeContinuePressed()
    {
        welcomeDialog.SetActive(false);
        // The upgrade-gun button is the only one made clickable for this step.
        enableCollider(btnUpgradeGun.gameObject, true);
        upgradeGunDialog.SetActive(true);
    }

    private void OnUpgradeGunContinuePressed()
    {
        upgradeGunDialog.SetActive(false);
        bg.SetActive(false);
        upgradeGunDetailsDialog.SetActive(true);
        // The arrow ping-pongs between its current X and 30 units left, 0.5 s each way.
        LeanTween.moveX(upgradeGunArrow, upgradeGunArrow.transform.position.x - 30, 0.5f).setLoopPingPong();
    }

    /// <summary>
    /// Reached through StoreScript.OnGun1UpgradePressed once a gun 1 upgrade is paid.
    /// </summary>
    private void OnGunUpgraded()
    {
        upgradeGunDetailsDialog.SetActive(false);
        enableCollider(btnUpgradeGun.gameObject, false);
        bg.SetActive(true);
        upgradeGunSuccessDialog.SetActive(true);
    }

    private void OnGunUpgradeSuccessContinue()
    {
        upgradeGunSuccessDialog.SetActive(false);
        bg.SetActive(true);
        // The dimmer stays on under the shield dialog until its continue handler hides it.
        enableCollider(btnShieldUpgrade.gameObject, true);
        upgradeShieldDetailDialog.SetActive(true);
    }

    private void OnUpgradeShieldContinuePressed()
    {
        upgradeShieldDetailDialog.SetActive(false);
        bg.SetActive(false);
        LeanTween.moveX(upgradeShieldArrow, upgradeShieldArrow.transform.position.x - 30, 0.5f).setLoopPingPong();
        upgradeShieldArrow.SetActive(true);
    }

    /// <summary>
    /// Reached through StoreScript.OnAirstrikeUpgraded, so an airstrike upgrade completes the
    /// shield step.
    /// </summary>
    private void OnShieldUpgraded()
    {
        upgradeShieldDetailDialog.SetActive(false);
        enableCollider(btnShieldUpgrade.gameObject, false);
        upgradeShieldSuccessDialog.SetActive(true);
        bg.SetActive(true);
        upgradeShieldArrow.SetActive(false);
    }

    private void OnShieldUpgradeSuccessContinue()
    {
        upgradeShieldSuccessDialog.SetActive(false);
        tutorialCompleteDialog.SetActive(true);
    }

    private void OnCompleteTutorialContinue()
    {
        tutorialCompleteDialog.SetActive(false);
        bg.SetActive(false);
        enableColliders();
        // Saving the flag makes StoreScript.OnEnable skip the tutorial and restore the colliders
        // on later visits.
        PreferenceManager.setStoreTutorialShowin();
    }

    private void disableColliders()
    {
        enableCollider(btnBack.gameObject, false);
        enableCollider(btnGunLeft.gameObject, false);
        enableCollider(btnGunRight.gameObject, false);
        enableCollider(btnHealthUpgrade.gameObject, false);
        enableCollider(btnShieldUpgrade.gameObject, false);
        enableCollider(btnUpgradeGun.gameObject, false);
        enableCollider(btnBuyGun.gameObject, false);
        enableCollider(btnSelectGun.gameObject, false);
        enableCollider(btnPlay.gameObject, false);
    }

	public void enableColliders()
	{
        enableCollider(btnBack.gameObject, true);
        enableCollider(btnGunLeft.gameObject, true);
        enableCollider(btnGunRight.gameObject, true);
        enableCollider(btnHealthUpgrade.gameObject, true);
        enableCollider(btnShieldUpgrade.gameObject, true);
        enableCollider(btnUpgradeGun.gameObject, true);
        enableCollider(btnBuyGun.gameObject, true);
        enableCollider(btnSelectGun.gameObject, true);
        enableCollider(btnPlay.gameObject, true);
    }

    private void enableCollider(GameObject btn, bool flag)
    {
        // Each button object needs a collider, reached through the legacy collider property.
        btn.collider.enabled = flag;
    }
}
