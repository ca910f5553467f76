// The host's part, as the engine and the editor's scenes would play it: builds each scene in code with
// blank placeholder art, runs the engine stand-in's frames and takes typed commands, one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument the menu scene is built; after that each console line is one command,
		// until Application.Quit sets quit or input ends.
		Load(args.Length > 0 ? args[0] : "menu");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Runs before the first use of Program, so Load and the tests find every scene builder
	/// registered. It also sets a 1080x1920 portrait screen, which turns the fractions given to Tex
	/// into pixels.
	/// </summary>
	static Program()
	{
		Screen.width = 1080;
		Screen.height = 1920;
		Application.levels["menu"] = MenuScene;
		Application.levels["mainmenu"] = MainmenuScene;
		Application.levels["title"] = TitleScene;
		Application.levels["drive"] = DriveScene;
	}

	/// <summary>
	/// LoadLevel clears the old objects and runs the scene's builder. The frame after it gives each
	/// new active, enabled script its Awake and Start, so the scene is ready before the first
	/// command. An unknown name only logs, and the frame then runs on the old objects.
	/// </summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	// tap NAME, tilt X, wait SECONDS or show.
	public static void Run(string line)
	{
		// arg is set only for exactly two words. Otherwise TryParse fails, so tilt and wait fall
		// through to the error line.
		string[] words = line.Trim().Split(' ');
		string arg = words.Length == 2 ? words[1] : null;
		GameObject target = Find(arg);
		float number;
		bool isNumber = float.TryParse(arg, out number);
		// Only tap needs a target, and it must have a GUITexture. wait runs whole frames: 0.2 s at
		// the 0.02 s step rounds to 10 frames, and 2.5 s to 125, while zero or a negative time
		// runs none.
		if (words.Length == 1 && words[0] == "show") Show();
		else if (words[0] == "tap" && target != null && target.guiTexture != null) Tap(target);
		else if (words[0] == "tilt" && isNumber) Input.acceleration = new Vector3(number, 0, 0);
		else if (words[0] == "wait" && isNumber) for (int i = (int)Math.Round(number / Time.deltaTime); i > 0; i--) Engine.Frame();
		else Console.WriteLine("Unknown command or name: " + line);
	}

	/// <summary>
	/// Gives the first match in creation order, or null. Inactive objects are found too, which the
	/// tests rely on to check activeSelf.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	// One frame with the button down at the centre of the target's rect; the object under it gets OnMouseDown.
	static void Tap(GameObject target)
	{
		// With a zero pixelInset the rect has no size, so the tap lands on its corner: Playbtn at
		// (0.375, 0.75) is tapped at (405, 1440). A carLock has a 200-pixel inset, so carLock1 at
		// (0.3, 0.15) is tapped at (424, 388).
		Rect r = target.guiTexture.GetScreenRect();
		Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		Input.mouseDown = true;
		// OnMouseDown goes out before the frame and only to an active target. The frame then runs
		// with the button down, so scripts polling GetMouseButtonDown see the tap, and the release
		// keeps the next frame from seeing it again.
		if (target.activeInHierarchy) target.SendMessage("OnMouseDown");
		Engine.Frame();
		Input.mouseDown = false;
	}

	static void Show()
	{
		// Hidden groups and their children are left out; objects without a GUITexture print their
		// transform instead of a rect.
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			GUITexture tex = o.guiTexture;
			if (tex == null)
			{
				Console.WriteLine(o.name + ": position " + o.transform.position + ", rotation " + o.transform.rotation.eulerAngles);
				continue;
			}
			Rect r = tex.GetScreenRect();
			Console.WriteLine(string.Format("{0}: rect {1:0.#}, {2:0.#} {3:0.#}x{4:0.#}, alpha {5:0.##}, {6}", o.name, r.x, r.y, r.width, r.height, tex.color.a, tex.enabled ? "enabled" : "disabled"));
		}
		Console.WriteLine("volume " + AudioListener.volume + ", sleepTimeout " + Screen.sleepTimeout + ", PlayerPrefs " + string.Join(", ", PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value)));
	}

	static GameObject Obj(string name, GameObject parent, float x, float y)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	// Blank placeholder art at a screen position, as fractions of the screen.
	static GUITexture Tex(string name, GameObject parent, float x, float y)
	{
		return Obj(name, parent, x, y).AddComponent<GUITexture>();
	}

	/// <summary>
	/// An inactive group makes its children inactive in the hierarchy too, so their scripts get no
	/// Awake, no frames and no taps until the group is shown.
	/// </summary>
	static GameObject Hidden(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	static void MenuScene()
	{
		mtest menu = Obj("mtest", null, 0, 0).AddComponent<mtest>();
		menu.BG = Tex("BG", null, 0, 0);
		menu.menugroup = Obj("menugroup", null, 0, 0);
		menu.Playbtn = Tex("Playbtn", menu.menugroup, 0.375f, 0.75f);
		menu.MoreGames = Tex("MoreGames", menu.menugroup, 0.375f, 0.6f);
		menu.Optionsbtn = Tex("Optionsbtn", menu.menugroup, 0.375f, 0.45f);
		menu.Exitbtn = Tex("Exitbtn", menu.menugroup, 0.375f, 0.3f);
		menu.exitgroup = Hidden(Obj("exitgroup", null, 0, 0));
		menu.exit = Tex("exit", menu.exitgroup, 0, 0);
		menu.yes = Tex("yes", menu.exitgroup, 0.1f, 0.05f);
		menu.no = Tex("no", menu.exitgroup, 0.7f, 0.05f);
		// ControlandSound sits under this hidden group, so its Awake and Start wait until the
		// group is first shown.
		GameObject options = menu.OptionsGroup = Hidden(Obj("OptionsGroup", null, 0, 0));
		ControlandSound controls = Obj("ControlandSound", options, 0, 0).AddComponent<ControlandSound>();
		controls.SoundON = Tex("SoundON", options, 0.05f, 0.85f);
		controls.SoundOFF = Tex("SoundOFF", options, 0.75f, 0.85f);
		controls.Tilt = Tex("Tilt", options, 0.05f, 0.45f);
		controls.Button = Tex("Button", options, 0.75f, 0.45f);
		controls.OptionsBG = Tex("OptionsBG", options, 0.03f, 0.3f);
		controls.Back = Tex("Back", options, 0.05f, 0.2f);
		controls.bg2 = Tex("bg2", options, 0, 0);
		controls.op_Controls = options;
		controls.menugroup = menu.menugroup;
		menu.CarSelection = Hidden(Obj("CarSelection", null, 0, 0));
		for (int i = 1; i <= 2; i++)
		{
			GUITexture carLock = Tex("carLock" + i, menu.CarSelection, i * 0.3f, 0.15f);
			// Without an inset the rect would be zero by zero; this gives each lock a 200-pixel
			// tap area.
			carLock.pixelInset = new Rect(0, 0, 200, 200);
			carLock.gameObject.AddComponent<lock1>();
		}
		GameObject sound = Obj("SoundController", null, 0, 0);
		// The AudioSource is added to the same object first, so SoundController's audio property
		// finds it when the click plays.
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundController>().clickSound = new AudioClip { name = "click" };
		Obj("TotalCoins", null, 0, 0).AddComponent<TotalCoins>();
		IGamesInApps shop = Obj("IGamesInApps", null, 0, 0).AddComponent<IGamesInApps>();
		shop.allSkus = new[] { "coins2000", "coins10000", "coins25000", "sku4", "sku5", "sku6" };
	}

	static void MainmenuScene()
	{
		Mainmenu menu = Obj("Mainmenu", null, 0, 0).AddComponent<Mainmenu>();
		menu.Play = Tex("Play", null, 0.4f, 0.5f);
		menu.CarSelection = Hidden(Obj("CarSelection", null, 0, 0));
	}

	static void TitleScene()
	{
		Obj("test", null, 0, 0).AddComponent<test>().Play_btn = Tex("Play_btn", null, 0.37f, -0.2f);
	}

	static void DriveScene()
	{
		GameObject car = Obj("car", null, 0, 0);
		car.AddComponent<Rigidbody>();
		car.AddComponent<tilt_car>();
		test1 drive = car.AddComponent<test1>();
		drive.car = car;
		drive.carBody = Obj("body", car, 0, 0).transform;
		drive.wheelObjs = new[] { "wheelFL", "wheelFR", "wheelRL", "wheelRR" }.Select(n => Obj(n, car, 0, 0).transform).ToArray();
		// These are the lower and upper bounds in x; the test expects a right tilt to stop the car
		// near limits[1].
		drive.limits = new[] { -3f, 3f };
		drive.turnSpeed = 1;
		drive.carSpeed = 10;
		drive.tilt = 2;
		drive.wheelSpeed = 360;
		drive.Plusten = Obj("Plusten", car, 0, 2);
		drive.Plusten.AddComponent<tweeneffect>();
	}
}
