// The level scene ("AllLevels"), built in code in the plainest form that every script's fields
// need; the scene file itself is not written.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class LevelScene
{
	/// <summary>
	/// Only fields of exactly these types get a child object; the check is type equality, so a
	/// field whose type is a subclass is skipped.
	/// </summary>
	static readonly Type[] uiParts = { typeof(GameObject), typeof(UILabel), typeof(UISprite), typeof(AudioSource) };
	/// <summary>
	/// Children named here start inactive, so Find and the tests' Shown see them only once a script
	/// activates them; every other part starts active.
	/// </summary>
	static readonly string[] hiddenParts = { "Dead_Panel", "Succes_Panel", "LastCompleate_Panel", "deadCamera" };

	public static void Build()
	{
		GameObject ui = new GameObject("UI");
		// GameUI is the first MonoBehaviour made, and PlayerLoop keeps creation order, so its
		// Awake, Start and Update run before every other script's in each pass.
		GameUI gameUI = ui.AddComponent<GameUI>();
		// GameUI's audio property returns this source; each part's own AudioSource sits on a
		// child, so none of those can be picked up instead.
		ui.AddComponent<AudioSource>();
		foreach (FieldInfo field in typeof(GameUI).GetFields().Where(f => uiParts.Contains(f.FieldType) && f.Name != "cMainCamera")) {
			GameObject part = Child(ui, field.Name, !hiddenParts.Contains(field.Name));
			field.SetValue(gameUI, field.FieldType == typeof(GameObject) ? part : part.AddComponent(field.FieldType));
		}
		// Level1 to Level5 sit at indexes 0 to 4, the range of level numbers the start accepts,
		// and all start inactive.
		gameUI.levels = Enumerable.Range(1, 5).Select(i => Child(ui, "Level" + i, false)).ToArray();
		gameUI.timeLimit = new float[] { 60, 90, 120, 120, 150 };
		gameUI.SoundGun = new[] { new AudioClip(), new AudioClip() };
		GameObject jumpButton = Child(ui, "JumpButton", false);
		GameObject jumpButton1 = Child(ui, "JumpButton1", false);
		GameObject joyStick = Child(ui, "JoyStick", false);

		StuntGameManager game = new GameObject("GameManager").AddComponent<StuntGameManager>();

		GameObject playerCam = new GameObject("PlayerCam");
		playerCam.AddComponent<FlightView>();
		CameraFollow follow = playerCam.AddComponent<CameraFollow>();
		// cMainCamera is kept out of the loop above so that it lives under PlayerCam instead of
		// UI.
		gameUI.cMainCamera = Child(playerCam, "cMainCamera", true);
		gameUI.cMainCamera.AddComponent<Camera>();

		GameObject jet = new GameObject("Jet");
		jet.transform.position = new Vector3(0, 40, -60);
		jet.AddComponent<Rigidbody>();
		JetHundlr hundlr = jet.AddComponent<JetHundlr>();
		jet.AddComponent<PlayerManager>();
		// EnemyIndicator is never added here, so this lookup needs a [RequireComponent] on a
		// component added above to have brought it in, or it throws.
		jet.GetComponent<EnemyIndicator>().CockpitCamera = Child(jet, "Cockpit", true).AddComponent<Camera>();
		Skidmark skidmark = jet.AddComponent<Skidmark>();
		skidmark.skidobjects = Child(jet, "skidobjects", false);
		skidmark.SkidSmokes = Child(jet, "SkidSmokes", false);

		game.Jet = jet;
		game.Man = Man("Man", jumpButton, jumpButton1, joyStick);
		game.Man2 = Man("Man2", jumpButton, jumpButton1, joyStick);
		// Effect is Man2's only child; the tests reach it as GetChild(0) because Find cannot see
		// inside the hidden Man2.
		Child(game.Man2, "Effect", false);
		game.Man2.SetActive(false);
		game.Jet2 = new GameObject("Jet2");
		game.Env1 = new GameObject("Env1");
		game.Env2 = new GameObject("Env2");
		game.gear = new GameObject("gear");

		Place("Gate", "Untagged").AddComponent<GateOpener>();
		Place("Island", "Untagged").AddComponent<island>();
		Place("LandBox", "Untagged").AddComponent<LandBox>();
		Place("Destination", "destination");
		Place("DeadCollider", "DeadCollider");

		hundlr.Man = game.Man;
		hundlr.ManDest = new GameObject("ManDest");
		hundlr.ManDest.SetActive(false);
		hundlr.playerPos = new GameObject("PlayerPos");
		// The tests expect Man to be moved here when the jet lands, and the camera then to sit at
		// (20, 3, 22) with the offset below.
		hundlr.playerPos.transform.position = new Vector3(20, 0, 30);
		hundlr.joystick1 = joyStick;

		// target1 also holds Man, so ChangeTarget1 brings the view back to where it starts.
		follow.target = follow.target1 = game.Man.transform;
		follow.target2 = jet.transform;
		follow.target3 = game.Man2.transform;
		follow.offset = new Vector3(0, 3, -8);
	}

	static GameObject Man(string name, GameObject jumpButton, GameObject jumpButton1, GameObject joyStick)
	{
		GameObject man = new GameObject(name);
		man.AddComponent<CharacterController>();
		man.AddComponent<Animation>();
		StuntPlayerController controller = man.AddComponent<StuntPlayerController>();
		controller.JumpButton = jumpButton;
		controller.JumpButton1 = jumpButton1;
		controller.JoyStick = joyStick;
		controller.jumpHeight = 1000;
		controller.jumpForward = 500;
		return man;
	}

	static GameObject Place(string name, string tag)
	{
		GameObject place = new GameObject(name);
		place.tag = tag;
		// The hit, enter and exit commands pass this Collider on; without it they would pass null.
		place.AddComponent<Collider>();
		return place;
	}

	/// <summary>
	/// Parenting makes the child's activeInHierarchy follow its parent's, so hiding a parent hides
	/// its children from Find too.
	/// </summary>
	static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}
}
