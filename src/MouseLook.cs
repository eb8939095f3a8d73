using UnityEngine;
using System.Collections;

/// <summary>
/// MouseLook Class
/// This class contains the implementation for Gun firing, viewing and rotations
/// This script is attached to the gun and the gun is attached to the camera
/// </summary>
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{

	private const float BLOODSPLAT_DISABLE_TIME = 0.2f;

	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}

	public RotationAxes axes = RotationAxes.MouseXAndY;
	float rotationY = 0f;

	/// <summary>
	/// The bullet prefab.
	/// This prefab contains the Bullet firing properties
	/// </summary>
	public Bullet bulletPrefab;

	/// <summary>
	/// Flag for touch is detected on the screen
	/// </summary>
	private bool isDown;

	/// <summary>
	/// Flag for we can actually fire the gun.
	/// Used for fire rate implementation
	/// </summary>
	private bool canFire;

	/// <summary>
	/// The hitbox flags
	/// </summary>
	private bool HitYes;

	/// <summary>
	/// The player Reference.
	/// </summary>
	public GameObject Player;

	/// <summary>
	/// The gun.
	/// </summary>
	public Canon Gun;

	/// <summary>
	/// The fire rate
	/// </summary>
	private float FIRE_RATE;

	/// <summary>
	/// The m grenade launcher re loading time
	/// </summary>
	private int mGrenadeLauncherReLoadingTime;
	/// <summary>
	/// The m grenade launcher total delay.
	/// </summary>
	private int mGrenadeLauncherTotalDelay;

	/// <summary>
	/// The direction of Touch on the screen with respect to Player.
	/// </summary>
	private FingerGestures.SwipeDirection direction;

	float rotationX = 0F;
	float tempX = 0.0F;
	float tempY = 0.0F;

	Animator Left;
	Animator Right;

	/// <summary>
	/// The gun1/2/3/4/5.
	/// </summary>
	public GameObject Gun1, Gun2, Gun3, Gun4, Gun5;
	/// <summary>
	/// The animator reference for gun left and gun right.
	/// </summary>
	public Animator Gun1Left, Gun1Right, Gun2Left, Gun2Right, Gun3Left, Gun3Right, Gun4Left, Gun4Right, Gun5Left, Gun5Right;

	/// <summary>
	/// The ray cast hit point.
	/// </summary>
	RaycastHit hit, hit1, hit2, hit3, hit4;

	/// <summary>
	/// The bullet casting position/point
	/// </summary>
	public Transform bulletCastPoint, bulletCastPointLeft, bulletCastPointRight, bulletCastPointUp, bulletCastPointDown;

	/// <summary>
	/// The Damage that on the enemy could give with each shot.
	/// </summary>
	private float mBulletDamage;
	/// <summary>
	/// The muzzle flash left/right refernce to which muzzle is to animated left or right.
	/// </summary>
	private GameObject MuzzleFlashLeft, MuzzleFlashRight;

	/// <summary>
	/// The gun1 muzzle left/right.
	/// </summary>
	public GameObject Gun1MuzzleLeft, Gun1MuzzleRight, Gun2MuzzleLeft, Gun2MuzzleRight, Gun3MuzzleLeft, Gun3MuzzleRight, Gun4MuzzleLeft, Gun4MuzzleRight, Gun5MuzzleLeft, Gun5MuzzleRight;

	/// <summary>
	/// The blood splat.
	/// </summary>
	public GameObject BloodSplat;

	/// <summary>
	/// The drag recorgniser.
	/// This is used to control the movement of the gun and the camera.
	/// Left and Right, Up and Down, 4 movement possible
	/// </summary>
	public DragRecognizer drag;

	/// <summary>
	/// Initial Muzzle scale.
	/// will be constant in first run.
	/// </summary>
	private Vector3 MuzzleScale;
	private Vector3 MuzzleScale1, MuzzleScale2, MuzzleScale3, MuzzleScale4, MuzzleScale5;

	/// <summary>
	/// Flag to control the movment flow of the camera
	/// </summary>
	public bool isEnabled;

	/// <summary>
	/// The current gun id.
	/// Gun selected for gameplay
	/// </summary>
	private int CurrentGun;

	/// <summary>
	/// Flag to disable the camera movement
	/// This can be used for disabling the movement of camera 
	/// for particular menu. Etc When one requires to read instruction 
	/// or If something important is displayed and camera movement is not required.
	/// </summary>
	public bool isMovementDisabled;

	/// <summary>
	/// The gun sounds.
	/// </summary>
	public AudioSource[] gunSounds;

	/// <summary>
	/// The cg1/2 sounds.
	/// </summary>
	private AudioSource cg1Sound, cg2Sound;

	/// <summary>
	/// The shell sound.
	/// </summary>
	public AudioSource shellSound;

	/// <summary>
	/// The hud.
	/// Reference to Script that controls the hud
	/// </summary>
	private HudScript hud;

	/// <summary>
	/// The air gun capacity.
	/// </summary>
	private float AirGunCapacity;

	/// <summary>
	/// The air gun reloadtime.
	/// </summary>
	private float AirGunReloadtime;

	/// <summary>
	/// The progress bar.
	/// </summary>
	public Texture2D emptyProgressBar;
	/// <summary>
	/// The full progress bar.
	/// </summary>
	public Texture2D fullProgressBar;

	/// <summary>
	/// The count.
	/// Bullet count
	/// </summary>
	private int Count = 0;

	/// <summary>
	/// The progress.
	/// Loading Progress
	/// </summary>
	private float progress = 0;

	/// <summary>
	/// The loading. 
	/// Loading flag.
	/// </summary>
	private bool loading;

	/// <summary>
	/// The bullets.
	/// </summary>
	public GameObject[] bullets;

	/// <summary>
	/// The level switcher.
	/// scrip to load next level
	/// </summary>
	public LevelSwitchHandler LevelSwitcher;
	
	/// <summary>
	/// The guns.
	/// </summary>
	public GameObject Guns;

	/// <summary>
	/// The front blue.
	/// </summary>
	public Texture FrontBlue;
	/// <summary>
	///  The side blue.
	///   side view of the gun textures.
	/// </summary>
	public Texture SideBlue;
	/// <summary>
	/// The front green.
	/// </summary>
	public Texture FrontGreen;
	/// <summary>
	/// The side green.
	/// </summary>
	public Texture SideGreen;
	/// <summary>
	/// The front red.
	/// </summary>
	public Texture FrontRed;
	/// <summary>
	/// The side red.
	/// </summary>
	public Texture SideRed;

	/// <summary>
	/// The front violet.
	/// </summary>
	public Texture FrontViolet;

	/// <summary>
	/// The side violet.
	/// </summary>
	public Texture SideViolet;

	/// <summary>
	/// The front fire.
	/// </summary>
	public Texture FrontFire;

	/// <summary>
	/// The side fire.
	/// </summary>
	public Texture SideFire;

	/// <summary>
	/// The Muzzle Flash front/left/right
	/// </summary>
	public GameObject MuzzleFront, MuzzleSide, MuzzleSide2;

	/// <summary>
	/// The flag is Pressed if button is pressed to move the gun
	/// </summary>
	private bool isPressed = false;

	/// <summary>
	/// The shoot button.
	/// </summary>
	public tk2dSprite FireButton;

	/// <summary>
	/// The reload text.
	/// </summary>
	public GameObject reloadText;

	/// <summary>
	/// The sensitivity of the camera while moving using touch.
	/// </summary>
	public float sensitivity = 250f;

	/// <summary>
	/// Minimum/Maximum Horizontal and vertical angle that can be traversed.
	/// </summary>
	public float minimumX = -360f;
	/// <summary>
	///  Vertical__
	/// </summary>
	public float maximumX = 360f;
	/// <summary>
	/// Horizonatal____
	/// </summary>
	public float minimumY = -60f;
	/// <summary>
	/// Vertical____
	/// </summary>
	public float maximumY = 60f;

	/// <summary>
	/// The angle of the gun while moving on the screen to support the curvature of the sky traversed.
	/// </summary>
	public float smoothing = 3f;

	/// <summary>
	/// The gos.
	/// Array of enemy gameobject
	/// </summary>
	private GameObject[] gos;

	/// <summary>
	/// The is touch over.
	/// This is nullafied when touch is released after rotation
	/// use with isPressed for continue gun rotation after release of touch
	/// on Reload button.
	/// </summary>
	private bool isTouchOver = true;
	/// <summary>
	/// The emptyGunSound.
	/// </summary>
	private AudioSource emptyGunSound;

	/// <summary>
	/// The switch muzzle.
	/// This is used to align muzzle on right side of gun if false and vice versa.
	/// This controls the side of the muzzle for the guns.
	/// </summary>
	private bool SwitchMuzzle = true;

	/// <summary>
	/// The aimBoxWidth/aimBoxHeight.
	/// Dimensions of the bounding box
	/// </summary>
	float aimBoxWidth = 80.0f;
	float aimBoxHeight = 40.0f;

	/// <summary>
	/// Bounding box position and size
	/// </summary>
	Vector2 pos = new Vector2(20, 40);
	Vector2 size = new Vector2(96, 96);

	/// <summary>
	/// The aiming box.
	/// </summary>
	private Rect aimBox;

	/// <summary>
	/// The found.
	/// This flag is set when enemy is under the bounding box.
	/// </summary>
	private bool found = false;

	// Use this for initialization
	void Start()
	{
		// The aiming box is centred on the screen and measured once in Start, so a later change in
		// resolution or orientation leaves it in the old place. At 800x480 it spans x 360 to 440
		// and y 220 to 260.
		aimBox = new Rect(Screen.width / 2 - aimBoxWidth / 2f, Screen.height / 2 - aimBoxHeight / 2f, aimBoxWidth, aimBoxHeight);

		Debug.Log("Gun Selected : " + PreferenceManager.getSelectedGun());
		LevelSwitcher.startMovement();
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>(); // need to know about the state of gun selection.
		// Pools for bullets and their explosions are created before any gun can fire.
		ObjectPoolExtensions.CreatePool<Bullet>(bulletPrefab);
		ObjectPoolExtensions.CreatePool<Explosion>(bulletPrefab.explosionPrefab);

		setGunsFiringRate();

		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;

		Left = Gun1Left;
		Right = Gun1Right;
		AirGunCapacity = PreferenceManager.getAirGunCapacity1();
		AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();
		MuzzleFlashLeft = Gun1MuzzleLeft;
		MuzzleFlashRight = Gun1MuzzleRight;

		// Each muzzle's starting localScale is stored here because animateMuzzle tweens the flash
		// down to zero. Without this stored value the next flash would start at scale zero.
		MuzzleScale = MuzzleFlashLeft.transform.localScale;
		MuzzleScale1 = Gun1MuzzleLeft.transform.localScale;

		MuzzleScale2 = Gun2MuzzleLeft.transform.localScale;
		MuzzleScale3 = Gun3MuzzleLeft.transform.localScale;
		MuzzleScale4 = Gun4MuzzleLeft.transform.localScale;
		MuzzleScale5 = Gun5MuzzleLeft.transform.localScale;

		// Start assigns the gun 1 fields first and then updateGun replaces them with the selected
		// gun. An id outside 1 to 5 matches no case, so the gun 1 values stay.
		updateGun();
	}

	/// <summary>
	/// Updates the color of the gun according to gun selection
	/// </summary>
	private void updateGun()
	{
		// Valid ids are 1 to 5. setSound and gunAttack both subtract 1 to index their arrays, so
		// any other value goes out of range there.
		CurrentGun = PreferenceManager.getSelectedGun();

		// gunSounds needs two entries per gun, at indices 2*(id-1) and 2*(id-1)+1. Gun 3, for
		// example, uses entries 4 and 5.
		setSound(CurrentGun);

		switch (CurrentGun)
		{
		case 1:
			Gun1.SetActive(true);
			Left = Gun1Left;
			Right = Gun1Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity1();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);
			MuzzleFlashLeft = Gun1MuzzleLeft;
			MuzzleFlashRight = Gun1MuzzleRight;
			MuzzleScale = MuzzleScale1;

			// Textures
			Gun1.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontBlue;
			// The gun prefab is expected to have child 0, then two children, each with three
			// renderers: a front one at index 0 and side ones at indices 1 and 2. Changing that
			// hierarchy breaks these paths.
			Gun1.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideBlue;
			Gun1.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideBlue;

			Gun1.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontBlue;
			Gun1.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideBlue;
			Gun1.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideBlue;
			break;

		case 2:
			Gun2.SetActive(true);
			Left = Gun2Left;
			Right = Gun2Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity2();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime2();
			Gun1.SetActive(false);
			Gun3.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);
			MuzzleFlashLeft = Gun2MuzzleLeft;
			MuzzleFlashRight = Gun2MuzzleRight;
			MuzzleScale = MuzzleScale2;

			// Textures
			Gun2.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontRed;
			Gun2.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideRed;
			Gun2.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideRed;

			Gun2.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontRed;
			Gun2.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideRed;
			Gun2.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideRed;
			break;

		case 3:
			Gun3.SetActive(true);
			Left = Gun3Left;
			Right = Gun3Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity3();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime3();
			Gun2.SetActive(false);
			Gun1.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);
			MuzzleFlashLeft = Gun3MuzzleLeft;
			MuzzleFlashRight = Gun3MuzzleRight;
			MuzzleScale = MuzzleScale3;

			// Textures
			Gun3.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontGreen;
			Gun3.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideGreen;
			Gun3.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideGreen;

			Gun3.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontGreen;
			Gun3.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideGreen;
			Gun3.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideGreen;
			break;

		case 4:
			Gun4.SetActive(true);
			Left = Gun4Left;
			Right = Gun4Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity4();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun5.SetActive(false);
			Gun1.SetActive(false);
			MuzzleFlashLeft = Gun4MuzzleLeft;
			MuzzleFlashRight = Gun4MuzzleRight;
			MuzzleScale = MuzzleScale4;

			// Textures
			Gun4.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontViolet;
			Gun4.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideViolet;
			Gun4.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideViolet;

			Gun4.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontViolet;
			Gun4.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideViolet;
			Gun4.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideViolet;
			break;

		case 5:

			Gun5.SetActive(true);
			Left = Gun5Left;
			Right = Gun5Right;
			AirGunCapacity = PreferenceManager.getAirGunCapacity5();
			AirGunReloadtime = PreferenceManager.getAirGunReloadTime5();
			Gun4.SetActive(false);
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun1.SetActive(false);
			MuzzleFlashLeft = Gun5MuzzleLeft;
			MuzzleFlashRight = Gun5MuzzleRight;
			MuzzleScale = MuzzleScale5;

			// Textures
			Gun5.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontFire;
			Gun5.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideFire;
			Gun5.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideFire;

			Gun5.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).renderer.material.mainTexture = FrontFire;
			Gun5.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(1).renderer.material.mainTexture = SideFire;
			Gun5.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(2).renderer.material.mainTexture = SideFire;
			break;
		}

		// gunAttack is indexed from zero, so gun id 1 reads entry 0.
		mBulletDamage = STATCONSTANTS.gunAttack[CurrentGun - 1];
		setGunsFiringRate();
	}

	public void updateGunAndRate()
	{
		updateGun();
	}

	//--------------------- Gestures ------------------------------------------

	private void OnEnable()
	{
		// The handler is subscribed in OnEnable and removed in OnDisable, so a disabled component
		// receives no drags and no duplicate handlers build up.
		drag.OnGesture += OnDrag;
	}

	private void OnDisable()
	{
		drag.OnGesture -= OnDrag;
	}


	void Update()
	{
		// Pause and disabled movement stop the auto-fire, whether the fire button is held or not.
		if (Methods.isPaused())
		{
			return;
		}
		if (isMovementDisabled)
		{
			return;
		}

		// canFire is cleared by OnTap and set again by enableFire after FIRE_RATE, so at most one
		// enemy is hit per firing interval.
		if (canFire)
		{

			gos = GameObject.FindGameObjectsWithTag("enemy");

			for (int i = 0; i < gos.Length; i++)
			{
				Vector3 screenPosition = Camera.main.WorldToScreenPoint(gos[i].transform.position);
				// WorldToScreenPoint measures y from the bottom, but the Rect is built from the
				// top, so y is flipped before the containment test.
				screenPosition.y = Screen.height - screenPosition.y;
				found = aimBox.Contains(screenPosition);

				if (found)
				{
					Methods.playSound(shellSound);
					OnTap(gos[i]);

					if (Left.GetInteger("State") == 2)
					{
						animateMuzzle();
					}
					// Only the first enemy found inside the box is shot. Enemies earlier in the
					// array that lie outside it restart the slow and stop coroutines once for
					// each.
					break;
				}
				else
				{
					if (Left.GetInteger("State") == 2)
					{
						StartCoroutine("SlowBarrel");
						StartCoroutine("StopBarrel");
					}
				}
			}
		}
	}

	public void SlowThenStopGuns()
	{
		if (Left.GetInteger("State") == 2)
		{
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
		}
		else
		{
			StartCoroutine("StopBarrel");
		}
	}

	public void onDown()
	{
		isPressed = true;
		// Sprite 17 is the pressed look of the fire button and sprite 18 is the released look.
		FireButton.SetSprite(17);
	}

	// Release Detection on Shoot Button
	public void onUp()
	{
		// While IsFirstTime is still set, releasing the button is ignored, so the gun keeps its
		// pressed state. OnTap clears this flag on the first shot.
		if (Constants.IsFirstTime)
		{
			return;
		}
		FireButton.SetSprite(18);
		isTouchOver = true;
		isPressed = false;
		// SlowBarrel drops the barrel to state 1 after 0.2 s and StopBarrel drops it to state 0
		// after 0.5 s, so the spin winds down in two steps.
		StartCoroutine("SlowBarrel");	//this will stop Gun Animation
		StartCoroutine("StopBarrel");	// this will stop gun
	}

	/// <summary>
	/// Sets the guns firing rate.
	/// </summary>
	private void setGunsFiringRate()
	{
		float fire_rate = getAirgunRate(CurrentGun);
		if (fire_rate < 90f)
		{
			FIRE_RATE = 1f - (float)((fire_rate) * 0.01);
		}
		else
		{
			FIRE_RATE = 0.1f;
		}
	}

	/// <summary>
	/// Enables the fire. After FIRE_RATE delay
	/// Probaing that firing rate has elapsed.
	/// </summary>
	/// <returns>The fire.</returns>
	private IEnumerator enableFire()
	{
		yield return new WaitForSeconds(FIRE_RATE);
		canFire = true;
		animateMuzzle();
		// Bullet_Fired is shared through Constants and is reset only by reloadBullets.
		Constants.Bullet_Fired++;

		// When the count passes capacity, the barrel winds down. The state is still set to 2 just
		// below, and StopBarrel later clears it.
		if (AirGunCapacity < Constants.Bullet_Fired)
		{
			isTouchOver = true;
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
			StopCoroutine("enableFire");
		}

		Left.SetInteger("State", 2);
		Right.SetInteger("State", 2);
		if (isPressed)
		{
			Left.SetInteger("State", 2);
			Right.SetInteger("State", 2);
		}
	}

	/// <summary>
	/// Updates the air gun bullets on scene.
	/// depending uppon the capacity of bullets get from gun selected
	/// </summary>
	/// <returns>The now.</returns>
	private IEnumerator drawNow()
	{
		// drawNow assumes bullets holds at least 5 entries.
		int x = 0;
		while (x < 5)
		{
			bullets[x++].gameObject.SetActive(false);
		}

		yield return new WaitForSeconds(0.1f);

		// Count starts at 0 here only if reloadBullets has already reset it. Otherwise the icons
		// after the first pass stay hidden. The five icons show up one at a time across the reload
		// time, for example 2 s / 5 = 0.4 s each.
		while (Count < 5)
		{
			bullets[Count++].gameObject.SetActive(true);
			if (Count == 5)
			{
				yield return true;
			}
			yield return new WaitForSeconds(AirGunReloadtime / 5);
		}
	}

	private IEnumerator reloadEffectRoutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
			// The reload text blinks every 0.2 s until reloadBullets stops this loop by name.
			reloadText.SetActive(!reloadText.activeSelf);
		}
	}

	/// <summary>
	/// Reloads the air gun bullets.
	/// </summary>
	/// <returns>The bullets.</returns>
	private IEnumerator reloadBullets()
	{
		Methods.playSound(shellSound);
		StartCoroutine("reloadEffectRoutine");
		// loading blocks OnTap from starting a second reload while this one is waiting.
		loading = true;
		yield return new WaitForSeconds(AirGunReloadtime);
		Constants.Bullet_Fired = 0;
		loading = false;
		Count = 0;
		StopCoroutine("reloadEffectRoutine");
		reloadText.SetActive(false);
	}

	/// <summary>
	/// invoked when enemy is under the bounding box.
	/// Called from Update.
	/// </summary>
	/// <param name="enemyPlane">Enemy plane.</param>
	public void OnTap(GameObject enemyPlane)
	{
		Debug.Log("Angle : " + Vector3.Angle(transform.position, enemyPlane.transform.position));
		// Shots are allowed only while Bullet_Fired is below capacity. Reaching capacity starts a
		// reload instead.
		if (AirGunCapacity > Constants.Bullet_Fired)
		{
			if (canFire)
			{
				isDown = true;
				canFire = false;

				// Spin-up state 1 is set only if the barrel is not already at full spin, state 2.
				if (Left.GetInteger("State") != 2)
				{
					if (Constants.IsFirstTime)
					{
						Constants.IsFirstTime = false;
					}
					Left.SetInteger("State", 1);
					Right.SetInteger("State", 1);
					Methods.playSound(cg1Sound);	//this will run Gun Animation as well as gun Mussle
					Methods.playSound(cg2Sound);	//in both gun units
				}
				StartCoroutine("enableFire");

				EnemyScript e = enemyPlane.GetComponent<EnemyScript>();
				if (e != null)
				{
					e.setDamage(mBulletDamage);
				}
				animateBloodSplat(enemyPlane.transform.position);
				Debug.Log("CentreHit");
				HitYes = true;
			}
		}
		else
		{
			if (!loading)
			{
				StartCoroutine("SlowBarrel");
				StartCoroutine("StopBarrel");
				StartCoroutine(drawNow());
				StartCoroutine("reloadBullets");
			}
		}
	}

	private void animateMuzzle()
	{
		Methods.playSound(shellSound);
		// The flash alternates between right and left muzzles. onMuzzleComplete reads the flipped
		// flag, so it hides the muzzle that the other branch would use next.
		if (SwitchMuzzle)
		{
			MuzzleFlashRight.SetActive(true);
			MuzzleFlashRight.transform.localScale = MuzzleScale;
			LeanTween.scale(MuzzleFlashRight, Vector3.zero, 0.3f).setOnComplete(onMuzzleComplete);
			SwitchMuzzle = false;
			Methods.playSound(cg1Sound);
			Methods.playSound(cg2Sound);
		}
		else
		{
			MuzzleFlashLeft.SetActive(true);
			MuzzleFlashLeft.transform.localScale = MuzzleScale;
			LeanTween.scale(MuzzleFlashLeft, Vector3.zero, 0.3f).setOnComplete(onMuzzleComplete);
			SwitchMuzzle = true;
			Methods.playSound(cg2Sound);
			Methods.playSound(cg1Sound);
		}
	}

	private void onMuzzleComplete()
	{
		if (SwitchMuzzle)
		{
			MuzzleFlashRight.SetActive(false);
		}
		else
		{
			MuzzleFlashLeft.SetActive(false);
		}
	}

	public void showGuns()
	{
		Guns.SetActive(true);
	}

	private void animateBloodSplat(Vector3 pos)
	{
		BloodSplat.transform.position = pos;
		BloodSplat.SetActive(true);
		StartCoroutine("disableBloodSplat");
	}
	/// <summary>
	/// Disables the blood splat after short time.
	/// </summary>
	/// <returns>The blood splat.</returns>
	private IEnumerator disableBloodSplat()
	{
		yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
		BloodSplat.SetActive(false);
	}

	/// <summary>
	/// Stops the barrel.
	/// Flickering effect in gun mussel
	/// </summary>
	/// <returns>The barrel.</returns>
	private IEnumerator StopBarrel()
	{
		yield return new WaitForSeconds(0.5f);
		Left.SetInteger("State", 0);
		Right.SetInteger("State", 0);
	}

	/// <summary>
	/// Slows the barrel and stop
	/// </summary>
	/// <returns>The barrel.</returns>
	private IEnumerator SlowBarrel()
	{
		yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
		Left.SetInteger("State", 1);
		Right.SetInteger("State", 1);
	}

	private void OnDrag(DragGesture gesture)
	{
		if (Methods.isPaused())
		{
			return;
		}
		if (isMovementDisabled)
		{
			return;
		}
		isTouchOver = false;
		if (axes == RotationAxes.MouseXAndY)
		{
			// The drag is scaled by frame time and sensitivity. For example, 10 px at 1/60 s with
			// sensitivity 250 gives about 41.7 degrees.
			tempX = gesture.DeltaMove.x * (Time.deltaTime * sensitivity);
			tempY = gesture.DeltaMove.y * (Time.deltaTime * sensitivity);
			rotationX += tempX;
			rotationY += tempY;

			// Only pitch is clamped. Yaw, rotationX, is never clamped by minimumX or maximumX.
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
			// Pitch is negated so that dragging upward tilts the gun upward.
			Vector3 vmov = new Vector3(-rotationY, rotationX, 0);

			transform.localEulerAngles = vmov;
		}
	}


	public void disableFireControl()
	{
		canFire = false;
	}

	public void enableFireControl()
	{
		canFire = true;
	}

	public int getAirgunRate(int id)
	{
		if (id == 1)
		{
			return PreferenceManager.getAirGunRate1();
		}
		if (id == 2)
		{
			return PreferenceManager.getAirGunRate2();
		}
		if (id == 3)
		{
			return PreferenceManager.getAirGunRate3();
		}
		if (id == 4)
		{
			return PreferenceManager.getAirGunRate4();
		}
		// Only guns 1 to 4 have a stored rate. Gun 5 and any other id return -1.
		return -1;
	}

	//Reset the gun rotation after Player is dead
	public void resetRotations()
	{
		rotationX = rotationY = 0;
	}


	public void setSound(int selectedGun)
	{
		// Converts the 1-based gun id to a zero-based pair index.
		selectedGun -= 1;

		cg1Sound = gunSounds[selectedGun * 2];
		cg2Sound = gunSounds[(selectedGun * 2) + 1];
	}
}
