// The engine's part: builds the game's scenes in code, as the scene files would hold them. No game logic.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>Lengths the scripts index, for the arrays the scene editor would have filled.</summary>
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
	{
		{ "Locks", 4 }, { "Selected", 4 }, { "DestroySections", 6 }, { "DestroyText", 6 }, { "bullets", 5 }, { "gunSounds", 10 }
	};

	/// <summary>Parts the scene file holds hidden: the scripts switch them on only when their moment comes.</summary>
	static readonly HashSet<string> hidden = new HashSet<string>
	{
		"upgradeGunDialog", "upgradeGunDetailsDialog", "upgradeGunSuccessDialog", "upgradeShieldDetailDialog",
		"upgradeShieldArrow", "upgradeShieldSuccessDialog", "tutorialCompleteDialog", "reloadText", "BloodSplat",
		"Gun1MuzzleLeft", "Gun1MuzzleRight", "Gun2MuzzleLeft", "Gun2MuzzleRight", "Gun3MuzzleLeft", "Gun3MuzzleRight",
		"Gun4MuzzleLeft", "Gun4MuzzleRight", "Gun5MuzzleLeft", "Gun5MuzzleRight", "MedalsRoot", "DestroyText"
	};

	static readonly List<GameObject> made = new List<GameObject>();

	/// <summary>The hook the stand-in calls to build a scene.</summary>
	public static void Build(string name)
	{
		made.Clear();
		if (name == "Menus")
			Menus();
		else if (name == "LoadingScene")
			Make("SwitchScreen").AddComponent<SwitchScreenScript>();
		else if (name == "Scene1")
			Scene1();
		else
			Debug.Log("No scene named " + name);
		Wire();
	}

	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		made.Add(go);
		return go;
	}

	static void Menus()
	{
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		menu.LevelSelectScreen = LevelPanel().gameObject;
		StoreScript store = Make("Store", null, false).AddComponent<StoreScript>();
		store.tutScript = Make("StoreTutorial", store.transform, false).AddComponent<StoreTutorial>();
		store.tutorial = store.tutScript.gameObject;
		menu.StorePrefab = store.gameObject;
	}

	/// <summary>Level selection: 12 buttons, each with a sprite, a collider and a label.</summary>
	static LevelSelection LevelPanel()
	{
		LevelSelection panel = Make("LevelSelection", null, false).AddComponent<LevelSelection>();
		panel.tweenTime = 0.5f;
		panel.levels = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			panel.levels[i] = Make("Level" + (i + 1), panel.transform);
			panel.levels[i].AddComponent<tk2dSprite>();
			panel.levels[i].AddComponent<Collider>();
			Make("Label" + (i + 1), panel.levels[i].transform).AddComponent<TextMesh>();
		}
		return panel;
	}

	/// <summary>Gameplay: the player carrying the camera and guns, the HUD, 8 areas of three enemies each,
	/// the result screen, its level selection and the rate-us dialog. Timer comes before MouseLook, whose
	/// Start moves the player.</summary>
	static void Scene1()
	{
		GameObject player = Make("Player");
		player.tag = "Player";
		PlayerScript playerScript = player.AddComponent<PlayerScript>();
		playerScript.timer = player.AddComponent<Timer>();
		playerScript.hud = Make("Hud").AddComponent<HudScript>();
		playerScript.hud.gameObject.tag = "Hud";

		LevelCompleteFailScript result = Make("LevelCompleteFail", null, false).AddComponent<LevelCompleteFailScript>();
		result.hud = playerScript.hud;
		result.player = playerScript;
		result.rateUs = Make("RateUs", null, false).AddComponent<RateUsScript>();
		LevelSelection levels = LevelPanel();
		levels.LevelScript = result;
		result.LevelSelectionPanel = levels.gameObject;
		playerScript.hud.levelCompleteFail = result;

		LevelSwitchHandler switcher = Make("LevelSwitchHandler").AddComponent<LevelSwitchHandler>();
		switcher.player = playerScript;
		switcher.hud = playerScript.hud;
		switcher.levelStartingPositions = new Transform[8];
		switcher.levelSpawnManagers = new EnemySpawnManager[8];
		for (int i = 0; i < 8; i++)
		{
			switcher.levelStartingPositions[i] = Make("StartPos" + i).transform;
			switcher.levelStartingPositions[i].position = new Vector3(i * 200, 0, 0);
			EnemySpawnManager spawn = Make("SpawnManager" + i, null, false).AddComponent<EnemySpawnManager>();
			spawn.gameObject.tag = "SpawnManager";
			spawn.transform.position = new Vector3(i * 200, 0, 0);
			for (int k = 0; k < 3; k++)
			{
				GameObject enemy = Make("Enemy" + i + "_" + k, spawn.transform);
				enemy.tag = "enemy";
				enemy.transform.localPosition = new Vector3(k == 0 ? 0 : k == 1 ? 12 : -12, 0, 40);
				enemy.AddComponent<EnemyScript>().type = (EnemyScript.EnemyType)((i * 3 + k) % 6);
				enemy.AddComponent<AudioSource>();
			}
			switcher.levelSpawnManagers[i] = spawn;
		}

		GameObject camera = Make("Camera", player.transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		MouseLook look = camera.AddComponent<MouseLook>();
		camera.AddComponent<CameraMove>();
		playerScript.controlScript = look;
		look.Player = player;
		look.LevelSwitcher = switcher;
		look.bulletPrefab = Make("bulletPrefab", camera.transform).AddComponent<Bullet>();
		look.bulletPrefab.explosionPrefab = Make("explosionPrefab", look.bulletPrefab.transform).AddComponent<Explosion>();
		look.Guns = Make("Guns", camera.transform);
		GameObject[] guns = new GameObject[5];
		for (int g = 0; g < 5; g++)
		{
			guns[g] = Make("Gun" + (g + 1), look.Guns.transform);
			GameObject model = Make("Gun" + (g + 1) + "Model", guns[g].transform);
			for (int side = 0; side < 2; side++)
			{
				GameObject unit = Make("Gun" + (g + 1) + "Unit" + side, model.transform);
				for (int part = 0; part < 3; part++)
					Make("Gun" + (g + 1) + "Part" + side + part, unit.transform).AddComponent<Renderer>();
			}
		}
		look.Gun1 = guns[0];
		look.Gun2 = guns[1];
		look.Gun3 = guns[2];
		look.Gun4 = guns[3];
		look.Gun5 = guns[4];
	}

	/// <summary>Gives every public field still null that holds an engine or plug-in type what the scene
	/// editor would have wired: a child object named after the field holding that component (buttons with
	/// a collider), a plain GameObject, or an asset. The game's own scripts are wired above.</summary>
	static void Wire()
	{
		for (int i = 0; i < made.Count; i++)
		{
			foreach (MonoBehaviour script in made[i].GetComponents<MonoBehaviour>())
			{
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
					if (field.GetValue(script) != null || type.Assembly != typeof(GameObject).Assembly || !typeof(UnityEngine.Object).IsAssignableFrom(type))
						continue;
					bool active = !hidden.Contains(field.Name);
					if (!field.FieldType.IsArray)
						field.SetValue(script, Part(type, field.Name, script.transform, active));
					else if (lengths.ContainsKey(field.Name))
					{
						Array items = Array.CreateInstance(type, lengths[field.Name]);
						for (int k = 0; k < items.Length; k++)
							items.SetValue(Part(type, field.Name + k, script.transform, active), k);
						field.SetValue(script, items);
					}
				}
			}
		}
	}

	static UnityEngine.Object Part(Type type, string name, Transform parent, bool active)
	{
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject go = Make(name, parent, active);
		if (type == typeof(GameObject))
			return go;
		if (type == typeof(Transform))
			return go.transform;
		if (type == typeof(tk2dUIItem) || type == typeof(tk2dButton))
			go.AddComponent<Collider>();
		return (UnityEngine.Object)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
	}
}
