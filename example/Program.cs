// The start: does the host's part for the game's scripts on the Unity stand-in. It builds each scene
// that Application.LoadLevel asks for from the fields of its script, runs frames and takes typed player
// actions, one a line: NAME [ARG], click NAME, key NAME, wait SECONDS.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

Host.Load("Main Menu");
string line;
// Stops at the end of input or once a script calls Application.Quit.
while (!Engine.quit && (line = Console.ReadLine()) != null)
	Host.Do(line);

public static class Host
{
	const float frame = 0.02f;
	public static MonoBehaviour script;
	static int clickables;

	public static void Do(string line)
	{
		// Splits into at most two parts, so the argument keeps any spaces. Trim keeps a leading
		// space from giving an empty action.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string action = words[0], arg = words.Length > 1 ? words[1] : null;
		// A wait runs whole 0.02 s frames, rounded: "wait 1.98" is 99 frames. A click finds only
		// active objects, so an unknown or hidden name gives a frame with no click. A key name not
		// in KeyCode throws.
		if (action == "wait")
			for (int i = (int)Math.Round(float.Parse(arg) / frame); i > 0; i--)
				Frame();
		else if (action == "click")
			Frame(KeyCode.None, GameObject.Find(arg));
		else if (action == "key")
			Frame((KeyCode)Enum.Parse(typeof(KeyCode), arg));
		else {
			// Anything else names a member of the scene's script. The frame after it lets Update
			// and coroutines act on the change.
			Call(action, arg);
			Frame();
		}
	}

	// A public method of the scene's script, as its button calls it, or a public field, as the level's other objects set it.
	static void Call(string name, string arg)
	{
		// A method wins over a field of the same name. Every parameter gets the one argument, and
		// a method with no parameters ignores it.
		MethodInfo method = script == null ? null : script.GetType().GetMethod(name);
		FieldInfo field = script == null ? null : script.GetType().GetField(name);
		if (method != null)
			method.Invoke(script, method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType)).ToArray());
		else if (field != null)
			field.SetValue(script, Convert.ChangeType(arg, field.FieldType));
		else
			Console.WriteLine("no action " + name);
	}

	/// <summary>
	/// Load runs a frame itself, so a scene that asks for another in its first frame is loaded in
	/// turn.
	/// </summary>
	static void Frame(KeyCode key = KeyCode.None, GameObject clicked = null)
	{
		Engine.Frame(frame, key, clicked);
		if (Engine.levelToLoad != null)
			Load(Engine.levelToLoad);
	}

	public static void Load(string scene)
	{
		// Engine.Load empties the object list, so nothing may be built before it. The script is
		// cleared so that Game Over, which builds none, answers "no action".
		Engine.Load(scene);
		script = null;
		clickables = 0;
		if (scene == "Main Menu") {
			MainMenu menu = Build<MainMenu>(scene);
			// Hiding happens while building, so it prints nothing.
			Hide(menu.exitDialog, menu.SettingsDlg, menu.Loading);
		} else if (scene == "Level Selection")
			LevelSelectionScene();
		else if (scene != "Game Over")
			LevelScene();
		// Runs Awake and Start of every active script before the first typed action.
		Frame();
	}

	// The script on its own object, with an object named after each of its public GameObject fields and a clip after each AudioClip field.
	static T Build<T>(string name) where T : MonoBehaviour, new()
	{
		T built = new GameObject(name).AddComponent<T>();
		// HideInInspector fields are left to the script. Each object is named after its field, so
		// clicks and tests find it by that name.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => !f.IsDefined(typeof(HideInInspector), false))) {
			if (field.FieldType == typeof(GameObject))
				field.SetValue(built, new GameObject(field.Name));
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(built, new AudioClip { name = field.Name });
		}
		// The last script built is the one that typed actions reach.
		script = built;
		return built;
	}

	static void LevelSelectionScene()
	{
		LevelSelection selection = Build<LevelSelection>("Level Selection");
		// Tagged so that Camera.main finds it.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		selection.levelButton = new Button[15];
		for (int i = 0; i < 15; i++) {
			// Levels 1 to 8 go on page1 and 9 to 15 on page2, so only the shown page's buttons can
			// be hit.
			GameObject level = Clickable(new GameObject("Level" + (i + 1)), i < 8 ? selection.page1 : selection.page2);
			// Grey to start; any other color comes from the scene's script.
			level.AddComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
			selection.levelButton[i] = level.AddComponent<Button>();
		}
		selection.Levels = selection.levelButton.Select(b => b.gameObject).ToArray();
		// With no parent, these stay clickable whichever page is shown.
		foreach (GameObject button in new[] { selection.leftButton, selection.rightButton, selection.backButton, selection.nextButton })
			Clickable(button, null);
		Clickable(selection.lockDialogOkButton, selection.lockDialog);
		Hide(selection.lockDialog, selection.loading);
	}

	static void LevelScene()
	{
		HudCameraScript hud = Build<HudCameraScript>("Hud");
		hud.steering = hud.Steering; // one steering wheel behind both fields
		hud.Vehicels = new[] { hud.Vehicle1, hud.Vehicle2 };
		foreach (GameObject vehicle in hud.Vehicels) {
			vehicle.AddComponent<DriveScript>();
			vehicle.AddComponent<AudioSource>();
			vehicle.AddComponent<Animation>();
		}
		GameObject target = new GameObject("CameraTarget") { tag = "CameraTarget" };
		new GameObject("CameraTarget1") { tag = "CameraTarget1" };
		new GameObject("Sound1").AddComponent<AudioSource>();
		new GameObject("Sound2").AddComponent<AudioSource>();
		hud.OutSideCamera.AddComponent<SmoothFollowCSharp>().target = target.transform;
		hud.toucrace.AddComponent<TouchRace>().vehicles = hud.Vehicels;
		hud.light.AddComponent<Light>();
		foreach (GameObject strip in new[] { hud.levelStrip, hud.planefligthstrip }) {
			strip.AddComponent<SpriteRenderer>();
			// Both strips start at x 8.
			strip.transform.position = new Vector3(8, 0, 0);
		}
		hud.timeRemaning = new GameObject("timeRemaning").AddComponent<Text>();
		hud.lifesRemaining = new GameObject("lifesRemaining").AddComponent<Text>();
		hud.lifesRemaining.gameObject.AddComponent<Animation>();
		hud.InSideCameras = new[] { new GameObject("InSideCamera1"), new GameObject("InSideCamera2") };
		hud.HudCamera = new GameObject("HudCamera").AddComponent<Camera>();
		Hide(hud.SkipLevelDialogue, hud.pauseMenu, hud.ending, hud.Vehicle2arrow, hud.car2camera, hud.Loading);
	}

	// Clickable where the pointer can be, apart from the others, and only while its parent is shown.
	static GameObject Clickable(GameObject button, GameObject parent)
	{
		button.AddComponent<Collider>();
		// Each clickable gets its own x (1, 2, 3, ... counted from the scene's load), so a click
		// at its position hits it alone.
		button.transform.position = new Vector3(++clickables, 0, 0);
		// Physics.Raycast only hits active objects, and activeInHierarchy follows the parent.
		button.transform.parent = parent == null ? null : parent.transform;
		return button;
	}

	static void Hide(params GameObject[] objects)
	{
		foreach (GameObject hidden in objects)
			hidden.SetActive(false);
	}
}
