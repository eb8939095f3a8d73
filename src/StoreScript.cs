/*
 * Runs the in-game store as a three-screen panel: guns, player health and power, and special
 * powers. Guns are unlocked with coins, gun fire rate and health are upgraded with cash, and
 * power, airstrike, invulnerability and mines are upgraded with coins. Item handlers record the
 * choice in SelectedGun or SelectedValue and fill the shared price panel and current/next labels.
 * OnUpdate and OnBuy later act on that recorded choice, reading and writing all balances and
 * levels through PreferenceManager. OnNext and OnPrevious slide the sections with LeanTween and
 * clear the selection, while static events let the store tutorial follow the player's progress.
 */
using System;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
    public GameObject GunSection;
    public GameObject HealthAndPower;
    public GameObject SpecialPowerSection;
    public TextMesh Title;

    /// <summary>
    /// OnPrevious tweens the gun section back to this recorded Y when returning to screen 1.
    /// </summary>
    private Vector3 OrignalGunSection;
    private Vector3 OrignalHealthSection;
    private Vector3 OrignalSpecialPower;


    public tk2dButton UpdateBtn;
  
    public TextMesh Current;
    public TextMesh Next;
    string CurrentGun;

    /// <summary>
    /// Current screen, kept within 1 to 3 by OnNext and OnPrevious: 1 is the gun section, 2 player
    /// health and power, 3 the special power section.
    /// </summary>
    private int CurrentScreen = 1;

    /// <summary>
    /// Chosen non-gun item read by OnUpdate: 1 gun attack of CurrentGun, 2 airstrike, 3
    /// invulnerability, 4 mines, 5 health, 6 power; disableDetails sets it to -1 so OnUpdate skips
    /// every item branch.
    /// </summary>
    int SelectedValue;
    /// <summary>
    /// Gun 1 to 4 chosen on the gun screen, or -1 after a screen change; it indexes Locks and the
    /// STATCONSTANTS arrays as SelectedGun - 1.
    /// </summary>
    int SelectedGun;
    public TextMesh txtCoin;
    public TextMesh txtCash;
    /// <summary>
    /// Price captured before the upgrade is applied, so the player pays for the level being left,
    /// not the new one.
    /// </summary>
    int reqValue;
    int reqCoins;

    public GameObject ImagePricePanel;
    public GameObject imgCoin,imgCash;
    public TextMesh txtPrice;

	public GameObject CurrentTitle;
	public GameObject NextTitle;
    public TextMesh txtTitle;
    public TextMesh txtItemDetail;

    public GameObject btnBuy;
    public GameObject BtnPlay1,BtnPlay2,BtnNext,BtnPrev;
    public GameObject BtnBack;
    public GameObject CoinBuyPanel;

    /// <summary>
    /// Index i holds the lock or selection marker of gun i + 1; each array needs at least four
    /// entries.
    /// </summary>
    public GameObject[] Locks;
    public GameObject[] Selected;

    public GameObject tutorial;
    public StoreTutorial tutScript;

    //tutorial events
    public static event Action OnGun1Pressed;
    /// <summary>
    /// Static so the tutorial can subscribe without a reference to the store; each is raised only
    /// while the tutorial is not marked shown, after a null check, so no subscriber is required.
    /// </summary>
    public static event Action OnGun1UpgradePressed;
    public static event Action OnNextPressed;
    public static event Action OnAirstrikePressed;
    public static event Action OnAirstrikeUpgraded;
    /// <summary>
    /// OnNextPressed fires only when this reaches 2; since the count only grows, it fires at most
    /// once per store instance.
    /// </summary>
    int nextPressCount;

    public const bool CASH = false;
    public const bool COIN = true;

    void Start()
    {
        // Records the sections' starting world positions on the first activation.
        OrignalGunSection = GunSection.gameObject.transform.position;
        OrignalHealthSection = HealthAndPower.gameObject.transform.position;
        OrignalSpecialPower = SpecialPowerSection.gameObject.transform.position;


    }
    void OnEnable()
    {
        // Runs each time the store is shown and logs an analytics design event tagged with the
        // current level.
        GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Store");
        CoinBuyPanel.SetActive(false);
        Debug.Log(PreferenceManager.getStoreTutorialShown());
        Debug.Break();
        // With the tutorial done, the overlay stays hidden and the button colliders it would
        // switch off are re-enabled; otherwise activating it starts the tutorial, whose own
        // OnEnable disables them.
        if (PreferenceManager.getStoreTutorialShown() == true)
        {
            tutorial.SetActive(false);
            tutScript.enableColliders();
        }
        else
        {
            tutorial.SetActive(true);
        }
        // Opened from gameplay, back and previous are hidden; the per-screen button toggling in
        // OnNext and OnPrevious also runs only in this case.
        if (Constants.StoreFromMenu == false)
        {
            BtnPrev.gameObject.SetActive(false);
            BtnBack.SetActive(false);
        }

        Constants.IsFirstTime = true;
        btnBuy.SetActive(false);
        // Lock markers, selection markers and balances are refreshed from saved data before reset
        // moves the panels.
        checkGunsUnlocked();
        checkGunSelected();
        updateCashCoin();
        reset();


    }
    private void reset()
    {
        // Forcing screen 2 makes OnPrevious step back to 1, so the store always opens on the gun
        // screen; the health section jumps to -292 at once because the duration is 0.
        CurrentScreen = 2;
        LeanTween.moveLocalY(SpecialPowerSection, 400, 0.6f);
        LeanTween.moveLocalY(HealthAndPower, -292, 0);
		NextTitle.gameObject.SetActive(false);
		CurrentTitle.gameObject.SetActive(false);
        OnPrevious();
    }
    public void OnBack()
    {
        gameObject.SetActive(false);
        disableDetails();
        // From the menu the store leaves through the loading scene; from gameplay only the scene
        // marker changes and no level is loaded.
        if (Constants.StoreFromMenu == true)
        {
            Constants.Current_Scene = Constants.Android_Scene.LOADING;
            Application.LoadLevel("LoadingScene");
        }
        else {
            Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
           }

        
      
    }
    public void OnUpdate()
    {
        // The item branch is picked by SelectedValue and the gun branch by SelectedGun. Each
        // charges only when the balance covers the price, and otherwise opens the currency
        // purchase panel.
        GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Upgrade");
        if (SelectedValue == 1)
        {
            // Adds 10 attack to CurrentGun without a balance check and shows the new value and the
            // value 10 higher.
            PreferenceManager.upgradeAirGunAttack(CurrentGun, 10);
            GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Upgrade" + CurrentGun);
            Current.text = PreferenceManager.getAirGunAttack(CurrentGun) + "";
            Next.text = PreferenceManager.getAirGunAttack(CurrentGun) + 10 + "";
        }
        else if (SelectedValue == 2)
        {
            // The level is raised before the price is recomputed, so the panel then shows the next
            // level's price: level 3 charges 7 + 3*2 = 13 coins, then shows 15 for level 4.
            reqValue =getAirstrikeCost();
            if (PreferenceManager.getPlayerCoins() >= reqValue)
            {
                 GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Upgrade:AirGunStrike");
                 PreferenceManager.upgradeAirStrikeLevel(1);
                 PreferenceManager.decrementPlayerCoins(reqValue);
				 setPriceAndImage(COIN, getAirstrikeCost());
                 updateCashCoin();
                setCurrentAndNext(PreferenceManager.getAirStrikeLevel(), 1);
                 // Raised only during the tutorial, where it moves StoreTutorial past its shield
                 // step.
                 if (!PreferenceManager.getStoreTutorialShown())
                 {
                     Debug.Log("Call Airstrike upgrade");
                     if (OnAirstrikeUpgraded != null)
                     {
                         Debug.Log("Call Airstrike upgrade");
                         OnAirstrikeUpgraded();
                     }
                 }
            }
            else {
                // False marks coins as the currency the player lacked, for the purchase panel
                // opened next.
                Constants.CashSelected = false;
                CoinBuyPanel.SetActive(true);
            }

        }
        else if (SelectedValue == 3)
        {
            // Invulnerability, mines and power follow the airstrike order: check coins, upgrade,
            // charge the old price, then refresh price, balances and labels.
            reqValue =getInvulCost();
            if (PreferenceManager.getPlayerCoins() >= reqValue)
            {
                 GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Upgrade:Invulnerability");
                 PreferenceManager.upgradeInvisiabilityLevel(1);
                 PreferenceManager.decrementPlayerCoins(reqValue);
                 setPriceAndImage(COIN, getInvulCost());
                 updateCashCoin();
                 setCurrentAndNext(PreferenceManager.getInvisiabilityLevel(), 1);
            }
            else {
                Constants.CashSelected = false;
                CoinBuyPanel.SetActive(true);
            }
        }
        else if (SelectedValue == 4)
        {
            reqValue =getMineCost();
            if (PreferenceManager.getPlayerCoins() >= reqValue)
            {
                 GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Upgrade:MinesLevel");
                 PreferenceManager.upgradeMinesLevel(1);
                 PreferenceManager.decrementPlayerCoins(reqValue);
				 setPriceAndImage(COIN, getMineCost());
                   updateCashCoin();
                   setCurrentAndNext(PreferenceManager.getMinesLevel(), 1);
            }
            else {
                Constants.CashSelected = false;
                CoinBuyPanel.SetActive(true);
            }
        }
        else if (SelectedValue == 5)
        {
            // Health is the only non-gun item paid in cash; each upgrade adds 10.
            reqValue = getHealthCost();
            if (PreferenceManager.getPlayerCash() >= reqValue)
            {
                GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Upgrade:Health");
                PreferenceManager.UpdatePlayerHealth(10);
                PreferenceManager.decrementPlayerCash(reqValue);
                setPriceAndImage(CASH, getHealthCost());
                updateCashCoin();
                setCurrentAndNext(PreferenceManager.getPlayeHealth(), 10);
            }
            else
            {
                // True marks cash as the missing currency.
                Constants.CashSelected = true;
                CoinBuyPanel.SetActive(true);
            }
        }
        else if (SelectedValue == 6)
        {
            reqValue = getPowerCost();
            if (PreferenceManager.getPlayerCoins() >= reqValue)
            {
                GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":Upgrade:Power");
                // Power rises by 20, the same step used by getPowerCost and the next-value label.
                PreferenceManager.UpdatePlayerPower(20);
                PreferenceManager.decrementPlayerCoins(reqValue);
                setPriceAndImage(COIN, getPowerCost());
                updateCashCoin();
                setCurrentAndNext(PreferenceManager.getPlayePower(), 20);
            }
            else {
                Constants.CashSelected = false;
                CoinBuyPanel.SetActive(true);
            }
        }
        // Gun upgrades run after the item branch and independently of it; each is paid in cash and
        // raises fire rate by that gun's GunLevelStep.
        if (SelectedGun != -1)
        {
            int reqcash=0;
            // Gun 1 is never checked for a lock here or in OnGun1, so it is treated as always
            // owned; it is also the only gun whose upgrade notifies the tutorial.
            if (SelectedGun == 1)
            {
                btnBuy.SetActive(false);   
                reqcash=getGunUpgradePrice(SelectedGun);
                if (PreferenceManager.getPlayerCash() >= reqcash)
                {
                    PreferenceManager.decrementPlayerCash(reqcash);
                    PreferenceManager.upgradeAirGunRate1(STATCONSTANTS.GunLevelStep[SelectedGun - 1]);
                    GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":UpgradeGun1");
                    setCurrentAndNext(PreferenceManager.getAirGunRate1(), 1);
                    updateCashCoin();
                    setPriceAndImage(CASH, getGunUpgradePrice(SelectedGun));
                    if (PreferenceManager.getStoreTutorialShown() == false)
                    {
                        if (OnGun1UpgradePressed != null)
                            OnGun1UpgradePressed();
                    }
                }
                else {
                    Constants.CashSelected = true;
                    CoinBuyPanel.SetActive(true);
                }
	
            }
			else if (SelectedGun == 2)
			{
				// Locked guns are skipped; their OnGunN hides Update and shows Buy instead.
				if (PreferenceManager.getIsGunUnLocked(SelectedGun) == true)
				{
					reqcash=getGunUpgradePrice(SelectedGun);
                    if (PreferenceManager.getPlayerCash() >= reqcash)
					{
						btnBuy.SetActive(false);
						PreferenceManager.decrementPlayerCash(reqcash);
                        PreferenceManager.upgradeAirGunRate2(STATCONSTANTS.GunLevelStep[SelectedGun - 1]);
                         GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":UpgradeGun2");
                        setCurrentAndNext(PreferenceManager.getAirGunRate2(), 1);
						updateCashCoin();
                        setPriceAndImage(CASH, getGunUpgradePrice(SelectedGun));
					}
                    else {
                        Constants.CashSelected = true;
                         CoinBuyPanel.SetActive(true);
                }
							}
			}
			else if (SelectedGun == 3)
			{
				if (PreferenceManager.getIsGunUnLocked(SelectedGun) == true)
				{
					reqcash=getGunUpgradePrice(SelectedGun);
                    if (PreferenceManager.getPlayerCash() >= reqcash)
					{
						btnBuy.SetActive(false);
						PreferenceManager.decrementPlayerCash(reqcash);
                        PreferenceManager.upgradeAirGunRate3(STATCONSTANTS.GunLevelStep[SelectedGun - 1]);
                         GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":UpgradeGun3");
                        setCurrentAndNext(PreferenceManager.getAirGunRate3(), 1);
						updateCashCoin();
                        setPriceAndImage(CASH, getGunUpgradePrice(SelectedGun));
					}
                    else {
                        Constants.CashSelected = true;
                         CoinBuyPanel.SetActive(true);
                }
							} 
			}
			else if(SelectedGun==4)
			{
				if (PreferenceManager.getIsGunUnLocked(SelectedGun) == true)
				{
					reqcash=getGunUpgradePrice(SelectedGun);
                    if (PreferenceManager.getPlayerCash() >= reqcash)
					{
						btnBuy.SetActive(false);
						PreferenceManager.decrementPlayerCash(reqcash);
                        PreferenceManager.upgradeAirGunRate4(STATCONSTANTS.GunLevelStep[SelectedGun - 1]);
                         GA.API.Design.NewEvent("Level" + PreferenceManager.getLevelNumber() + ":UpgradeGun4");
                        setCurrentAndNext(PreferenceManager.getAirGunRate4(), 1);
						updateCashCoin();
                        setPriceAndImage(CASH, getGunUpgradePrice(SelectedGun));
					}
                    else
                    {
                        Constants.CashSelected = true;
                         CoinBuyPanel.SetActive(true);
                }
							}
			}
			}
    
    }
    public void OnBuy()
    {
        // An already unlocked gun is ignored. Buying does not select the gun; tapping it again
        // runs the unlocked branch of its OnGunN, which selects it and shows its upgrade price.
        if (PreferenceManager.getIsGunUnLocked(SelectedGun) == false)
        {
            if (PreferenceManager.getPlayerCoins() >= STATCONSTANTS.gunCoinPrice[SelectedGun - 1])
            {
                btnBuy.SetActive(false);
                PreferenceManager.setIsGunUnLocked(SelectedGun, true);
                PreferenceManager.decrementPlayerCoins(STATCONSTANTS.gunCoinPrice[SelectedGun - 1]);
                updateCashCoin();
                Locks[SelectedGun - 1].SetActive(false);
                onGunBoughtUIChanges();
                // The achievement is granted once guns 2, 3 and 4 are all unlocked.
                if (PreferenceManager.getIsGunUnLocked(2)&&PreferenceManager.getIsGunUnLocked(3)&&PreferenceManager.getIsGunUnLocked(4)==true)
                {
                     PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
                }
                
            }
            else {
                Constants.CashSelected = false;
                CoinBuyPanel.SetActive(true);
            }
        }

    }
    public void OnNext()
    {
        if (!PreferenceManager.getStoreTutorialShown())
        {
            nextPressCount++;
            if (nextPressCount == 2)
            {
                if (OnNextPressed != null)
                    OnNextPressed();
            }
        }
        // Clearing the gun choice keeps Update from acting on a gun once another screen is shown;
        // the screen stops at 3.
        SelectedGun = -1;
        if (CurrentScreen < 3)
            CurrentScreen++;
		

    // Screen 3 swaps Next for the first play button.
    if(Constants.StoreFromMenu==false)
			switch (CurrentScreen)
				{
				case 1:
				
				break;
				case 2:
				BtnPlay2.SetActive(false);
				BtnPrev.SetActive(true);
				
					break;
				case 3:
				BtnPlay1.SetActive(true);
				BtnNext.SetActive(false);
				break;
				
				}
        // Screen 2 raises health and power to local Y 70 as the gun section drops to -292, and
        // screen 3 drops health and power while raising specials to -96. A press on screen 3 stays
        // there and reruns its tween.
        switch (CurrentScreen)
        {
            case 2:
                LeanTween.moveLocalY(GunSection, -292, 0.6f);
                LeanTween.moveLocalY(HealthAndPower, 70, 0.6f);
                Title.text = "UPGRADE PLAYER";

                disableDetails();
                btnBuy.SetActive(false);
                break;
            case 3:
                LeanTween.moveLocalY(HealthAndPower, -292, 0.6f);
                LeanTween.moveLocalY(SpecialPowerSection, -96, 0.6f);
                Title.text = "UPGRADE SPECIALS";
                disableDetails();
                btnBuy.SetActive(false);
                break;
        }
    }
    public void OnPrevious()
    {
        SelectedGun = -1;
        if (CurrentScreen > 1)
            CurrentScreen--;
		
		Debug.Log("StoreFromMenu:"+Constants.StoreFromMenu);
		if(Constants.StoreFromMenu==false)
        switch (CurrentScreen)
        {
            case 1:
                BtnPrev.SetActive(false);
                BtnNext.SetActive(true);
                BtnPlay1.SetActive(false);
                break;
            case 2:
                BtnPlay2.SetActive(false);
                BtnPrev.SetActive(true);
                BtnPlay1.SetActive(false);
                BtnNext.SetActive(true);
                break;
            case 3:
                BtnPlay1.SetActive(true);
                BtnNext.SetActive(false);
                BtnPrev.SetActive(true);
                BtnPlay2.SetActive(false);

                break;
        }
        // Screen 1 uses world-space moveY to put the gun section back at the Y recorded in Start
        // and send health and power to world Y 400.
        switch (CurrentScreen)
        {
            case 1:
                LeanTween.moveY(HealthAndPower, 400, 0.6f);
                LeanTween.moveY(GunSection, OrignalGunSection.y, 0.6f);
                Title.text = "SELECT GUNS";
                disableDetails();
                break;
            case 2:
                LeanTween.moveLocalY(SpecialPowerSection, 400, 0.6f);
                LeanTween.moveLocalY(HealthAndPower, 70, 0.6f);
                Title.text = "UPGRADE PLAYER";
                disableDetails();
                break;
        }
    }

    public void OnGun1()
    {
        if (PreferenceManager.getStoreTutorialShown() == false)
        {
            if (OnGun1Pressed != null)
                OnGun1Pressed();
        }
        SelectedGun = 1;
       
            setTitleAndDetail("Barrel Machine Gun","Upgrade Attack and Fire rate");
        
        
		// Tapping an owned gun saves it as the player's selected gun and moves the selection
		// marker.
		setGunSelected(SelectedGun);
        btnBuy.SetActive(false);
		

		// Priced in cash from the gun's current fire rate through getGunUpgradePrice.
		setPriceAndImage(CASH, getGunUpgradePrice(1));
        setCurrentAndNext(PreferenceManager.getAirGunRate1(), 1);
		UpdateBtn.gameObject.SetActive(true);
		btnBuy.SetActive(false);
}
    public void OnGun2()
    {
        SelectedGun = 2;
            setTitleAndDetail("Vicker M2","Upgrade Attack and Fire rate");
		// A locked gun shows its coin unlock price, Buy in place of Update and dashes for the
		// stats, and the saved selection stays unchanged.
		if (PreferenceManager.getIsGunUnLocked(SelectedGun) == false)
		{
			btnBuy.SetActive(true);
           setTitleAndDetail("Vicker M2","Buy to Use");
			UpdateBtn.gameObject.SetActive(false);
			setPriceAndImage(COIN, STATCONSTANTS.gunCoinPrice[SelectedGun - 1]);
			Current.text = Next.text = "-";
		}
		else
		{
            setCurrentAndNext(PreferenceManager.getAirGunRate2(), 1);
			setGunSelected(SelectedGun);
			UpdateBtn.gameObject.SetActive(true);
			btnBuy.SetActive(false);
            setTitleAndDetail("Vicker M2","Upgrade Attack and Fire rate");
			setPriceAndImage(CASH, getGunUpgradePrice(2));
			Debug.Log("Gun Selected :  " + PreferenceManager.getSelectedGun());
		}
    }
    public void OnGun3()
    {

        SelectedGun = 3;

        setTitleAndDetail("GUN 3",string.Empty);

        if (PreferenceManager.getIsGunUnLocked(SelectedGun) == false)//locked
        {
            btnBuy.SetActive(true);
           setTitleAndDetail("Twin FallOut Machine","Buy to Use");
            UpdateBtn.gameObject.SetActive(false);
            
            setPriceAndImage(COIN, STATCONSTANTS.gunCoinPrice[SelectedGun - 1]);
            Current.text = Next.text = "-";
        }
        else
        {
           setCurrentAndNext(PreferenceManager.getAirGunRate3(), 1);
            setGunSelected(SelectedGun);
            UpdateBtn.gameObject.SetActive(true);
            btnBuy.SetActive(false);
            setTitleAndDetail("Twin FallOut Machine","Upgrade Attack and Fire rate");
            setPriceAndImage(CASH, getGunUpgradePrice(3));

        }
           
    }
    public void OnGun4()
    {
        SelectedGun = 4;

        setTitleAndDetail("GUN 4",string.Empty);

        if (PreferenceManager.getIsGunUnLocked(SelectedGun) == false)
        {
            btnBuy.SetActive(true);
            setTitleAndDetail("Double Barrel Ultimate","Buy to Use");
            UpdateBtn.gameObject.SetActive(false);
           
            setPriceAndImage(COIN, STATCONSTANTS.gunCoinPrice[SelectedGun - 1]);
            Current.text = Next.text = "-";
        }

       else
        { 
           setCurrentAndNext(PreferenceManager.getAirGunRate4(), 1);
            setGunSelected(SelectedGun);
            setTitleAndDetail("Double Barrel Ultimate","Upgrade Attack and Fire rate");
            UpdateBtn.gameObject.SetActive(true);
            btnBuy.SetActive(false);
            setPriceAndImage(CASH, getGunUpgradePrice(4));

        }


    }

    public void OnAirStrike()
    {


        // Each player and special item fills the shared panel with its price, its current level
        // and the level plus its step, then records its SelectedValue for OnUpdate.
        setPriceAndImage(COIN, getAirstrikeCost());
        setTitleAndDetail("AIRSTRIKE",string.Empty);
        UpdateBtn.gameObject.SetActive(true);
        btnBuy.SetActive(false);
        setCurrentAndNext(PreferenceManager.getAirStrikeLevel(), 1);
        SelectedValue = 2;
        if (!PreferenceManager.getStoreTutorialShown())
        {
            if (OnAirstrikePressed != null)
                OnAirstrikePressed();
        }
    }

    public void OnInvulnerability()
    {
        setPriceAndImage(COIN, getInvulCost());
        setTitleAndDetail("INVULNERABILITY","Enemy hit has no\neffect");
        UpdateBtn.gameObject.SetActive(true);
        btnBuy.SetActive(false);
        setCurrentAndNext(PreferenceManager.getInvisiabilityLevel(), 1);
        SelectedValue = 3;
    }
    public void OnMineBomb()
    {
        setPriceAndImage(COIN, getMineCost());
         setTitleAndDetail("MINES",string.Empty);
        UpdateBtn.gameObject.SetActive(true);
        btnBuy.SetActive(false);
        setCurrentAndNext(PreferenceManager.getMinesLevel(), 1);
        SelectedValue = 4;
    }
    public void OnHealth()
    {

        setPriceAndImage(CASH, getHealthCost());
        setTitleAndDetail("Player Health", "Increase in-game player\nhealth");
        UpdateBtn.gameObject.SetActive(true);
        btnBuy.SetActive(false);
        setCurrentAndNext(PreferenceManager.getPlayeHealth(), 10);
        SelectedValue = 5;
    }
    public void OnPower()
    {
        setPriceAndImage(COIN, getPowerCost());
        setTitleAndDetail("Power Capacity", "Increase in-game power\ncapacity");
        UpdateBtn.gameObject.SetActive(true);
        btnBuy.SetActive(false);
        setCurrentAndNext(PreferenceManager.getPlayePower(), 20);
        SelectedValue = 6;
    }

    

    public void updateCashCoin()
    {
        // Called after each charge so the header texts match the saved balances.
        txtCash.text = PreferenceManager.getPlayerCash() + "";
        txtCoin.text = PreferenceManager.getPlayerCoins() + "";


    }
    /// <summary>
    /// coinItem COIN shows the coin icon and CASH the cash icon.
    /// </summary>
    public void setPriceAndImage(bool coinItem, int price)
    {
        // Shows the price panel with exactly one currency icon lit.
        ImagePricePanel.SetActive(true);
        imgCoin.SetActive(coinItem);
        imgCash.SetActive(!coinItem);
		txtPrice.text = price.ToString();
    }
    public void onGunBoughtUIChanges()
    {
        // After an unlock the price panel is hidden, since the gun shows its upgrade price only
        // after it is tapped again.
        btnBuy.SetActive(false);
        ImagePricePanel.SetActive(false);
        imgCoin.SetActive(false);
    }

  
     public int getHealthCost()
    {
        // Base health is 100 in steps of 10, and integer division drops partial steps: 100 gives
        // 700, and 125 gives 700 + 2*700 = 2100.
        return 700+(((PreferenceManager.getPlayeHealth()-100)/10)*700);
    }
	public int getInvulCost()
	{
		// Level n costs 11 + n times the getPowerCoinStep multiplier: level 0 costs 11, level 5
		// costs 21, level 6 costs 29.
		return 11+(PreferenceManager.getInvisiabilityLevel() *getPowerCoinStep(PreferenceManager.getInvisiabilityLevel()));
	}
    public int getPowerCost()
    {
        // Base power is 100 in steps of 20 at 10 coins each: 100 gives 10, and 140 gives 30.
        return 10+((PreferenceManager.getPlayePower()-100)/20)*10;
    }
	public int getAirstrikeCost()
	{
		// Same form with base 7: level 0 costs 7, and level 12 costs 7 + 12*4 = 55.
		return 7 + (PreferenceManager.getAirStrikeLevel() *  getPowerCoinStep(PreferenceManager.getAirStrikeLevel()));


	}
	public int getMineCost()
	{
		// Base 9: level 6 costs 9 + 6*3 = 27.
		return 9+(PreferenceManager.getMinesLevel() *   getPowerCoinStep(PreferenceManager.getMinesLevel()));



	}
    public void setTitleAndDetail(string title,string detail)
    {
        txtTitle.gameObject.SetActive(true);
        txtItemDetail.gameObject.SetActive(true);
        txtTitle.text = title;
        txtItemDetail.text = detail;
    }
	private void disableDetails()
	{
		UpdateBtn.gameObject.SetActive(false);
		ImagePricePanel.SetActive(false);
		// OnUpdate applies no player or special upgrade until another item is tapped; the
		// current/next captions stay visible.
		SelectedValue = -1;
		Current.text = Next.text = "-";
		Current.gameObject.SetActive(false);
		Next.gameObject.SetActive(false);
        txtTitle.gameObject.SetActive(false);
        txtItemDetail.gameObject.SetActive(false);

	}
	private void setCurrentAndNext(int current,int next)
	{
		NextTitle.gameObject.SetActive(true);
		CurrentTitle.gameObject.SetActive(true);
		Current.gameObject.SetActive(true);
		Next.gameObject.SetActive(true);
		// The second argument is the step, not the next value: current 120 with step 10 shows 120
		// and 130.
		Current.text = "" + current;
		Next.text = "" + (current + next);
    }
    private int getPowerCoinStep(int powerLevel)
    {
        // Per-level multiplier for coin specials: 2 below level 6, 3 for levels 6 to 11, 4 from
        // level 12; negative levels also get 2.
        if(powerLevel>=12)
        return 4;
        else if(powerLevel>=6)
            return 3;
            return 2;

           
    }
    //Gun BLock Unblock screen
    public void checkGunsUnlocked()
    {


        for (int i = 0; i < 4; i++)
        {
            // Gun ids run 1 to 4 while Locks is indexed from 0.
            if (PreferenceManager.getIsGunUnLocked(i + 1) == true)
                Locks[i].SetActive(false);
            else
                Locks[i].SetActive(true);
        }
    }
    public void checkGunSelected()
    {
        for (int i = 0; i < 4; i++)
        {
            // Only the saved gun's marker is lit; a saved id outside 1 to 4 lights none.
            if (PreferenceManager.getSelectedGun() == (i + 1))
            {
                Selected[i].SetActive(true);
            }
            else
            {
                Selected[i].SetActive(false);
            }
        }
    }
    public void setGunSelected(int id)
    {
        // The choice is saved first because checkGunSelected reads it back to light the marker.
        PreferenceManager.setSelectedGun(id);
        checkGunSelected();
    }

    public int getGunUpgradePrice(int id)
    {
        // rate / 3.5 is floating-point. A rate of 35 zeroes the bracket, so the price equals the
        // base; a rate of 42 gives base + 2 * step. The int cast truncates toward zero.
        return  (int)(STATCONSTANTS.GunRateBasePrice[id - 1] + ((getAirgunRate(id) / 3.5-10) * STATCONSTANTS.GunRatePriceStep[id - 1]));
    }
    public int getAirgunRate(int id)
    {
        // Maps a gun id to its saved fire rate; ids outside 1 to 4 give -1.
        if (id == 1)
        {
            return PreferenceManager.getAirGunRate1();
        }
        else if (id == 2)
        {
            return PreferenceManager.getAirGunRate2();
        }
        else if (id == 3)
        {
            return PreferenceManager.getAirGunRate3();
        }
        else if (id == 4)
        {
            return PreferenceManager.getAirGunRate4();
        }
        return -1;
    }
}
