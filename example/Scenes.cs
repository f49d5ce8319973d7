// The start's scenes: "GameMenu" and "Game" built as their Unity scenes hold them, and the
// purchase overlay as its prefab holds it. All art and sound is a blank placeholder named after
// the field that holds it. The host's part only: what the engine's scene files would do.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using T = NewButton.ButtonType;

public static class Scenes
{
	/// <summary>
	/// Every object made by Obj, by its name; TryAdd keeps the first of a name, so a later object
	/// with the same name is built but is not found here. Wire and the controller's assignments in
	/// Menu look objects up here.
	/// </summary>
	static Dictionary<string, GameObject> named;
	/// <summary>
	/// Each object made by Button, in order; its count picks the next button's spot, and Menu hands
	/// a copy of it to the menu controller.
	/// </summary>
	static List<GameObject> buttons;
	/// <summary>
	/// Each script added through Add; this is the list that Wire walks.
	/// </summary>
	static List<MonoBehaviour> scripts;

	/// <summary>
	/// Player.Frame looks the builder up here by the name given to LoadLevelAsync, so this has to
	/// run before the first frame that loads a scene.
	/// </summary>
	public static void Register()
	{
		Player.scenes["GameMenu"] = Menu;
		Player.scenes["Game"] = Game;
	}

	// What both scenes hold: the GUI camera, the purchase receiver and the message line.
	static void Begin()
	{
		// Made fresh for each build, so Wire and the controller's button array see only the scene
		// being built.
		named = new Dictionary<string, GameObject>();
		buttons = new List<GameObject>();
		scripts = new List<MonoBehaviour>();
		GameObject gui = Camera("guiCamera");
		gui.tag = "guiCamera";
		Add<SetResolution>(gui);
		Add<PurchaseAndroid>(Obj("PurchaseAndroid"));
		GameObject info = Text("Info");
		Add<Show_A_Moment>(info);
		Add<spt_AdjustPosition>(info);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent)
		{
			o.transform.parent = parent.transform;
		}
		// Set after parenting; an object left inactive here, or placed under an inactive parent,
		// has its scripts skipped by Start and Update until something activates it.
		o.SetActive(active);
		named.TryAdd(name, o);
		return o;
	}

	/// <summary>
	/// Returns the typed script, so a builder can set one of its fields in the same expression, as
	/// with .speed = 90.
	/// </summary>
	static S Add<S>(GameObject o) where S : MonoBehaviour, new()
	{
		S script = o.AddComponent<S>();
		scripts.Add(script);
		return script;
	}

	static Texture2D Tex(string name)
	{
		// A 1 x 1 texture whose name is what Program.Show prints in brackets.
		return new Texture2D(1, 1) { name = name };
	}

	// An object with its own placeholder art.
	static GameObject Art(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = Obj(name, parent, active);
		// The texture takes the object's name, so Show lists an Art object as, for example, car_0
		// [car_0].
		o.AddComponent<MeshRenderer>().material.mainTexture = Tex(name);
		return o;
	}

	static GameObject Text(string name, GameObject parent = null)
	{
		GameObject o = Obj(name, parent);
		// A renderer but no texture, so Show prints only the quoted text.
		o.AddComponent<MeshRenderer>();
		o.AddComponent<TextMesh>();
		return o;
	}

	static GameObject Camera(string name)
	{
		GameObject o = Obj(name);
		o.AddComponent<Camera>();
		return o;
	}

	// A button on a spot of its own, 16 to a row of the 960 x 640 screen.
	static GameObject Button(string name, GameObject parent, bool active = true)
	{
		GameObject o = Art(name, parent, active);
		// Spots are 60 apart, 16 to a row: the 36th button (Count 35) lands at x 30 + 3 * 60 =
		// 210, y 30 + 2 * 60 = 150, and the last button of a row sits at x 930.
		o.transform.position = new Vector3(30 + buttons.Count % 16 * 60, 30 + buttons.Count / 16 * 60, 0);
		// MenuController.ButtonAt answers a touch within half the scale of the centre, so each
		// button covers a 40 x 40 square, and the spacing of 60 leaves a gap between neighbours.
		o.transform.localScale = new Vector3(40, 40, 1);
		buttons.Add(o);
		return o;
	}

	static GameObject Menu(T type, GameObject parent, bool active = true, string name = null)
	{
		// The name defaults to the enum value's name, such as Return, which is how Menu later
		// finds its buttons in named.
		GameObject o = Button(name ?? type.ToString(), parent, active);
		NewButton button = Add<NewButton>(o);
		button.buttonType = type;
		// The cast holds because Art gave this renderer a Texture2D.
		button.tex_released_button = (Texture2D)o.renderer.material.mainTexture;
		return o;
	}

	// Fills each public field still empty as the scene file does: the object of the field's name
	// (or its component of the field's type), else a placeholder texture, material or sound.
	static void Wire()
	{
		foreach (MonoBehaviour script in scripts)
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				GameObject o;
				object value = null;
				// Fields already holding a reference are kept. A field of a value type, such as an
				// int or an enum, always boxes to non-null, so only reference fields that are
				// still null get filled.
				if (f.GetValue(script) != null)
				{
					continue;
				}
				if (named.TryGetValue(f.Name, out o))
				{
					// An object of the field's name wins over the placeholders: a GameObject field
					// gets the object itself, and a field of any other type gets the object's
					// component of that type, such as the TextMesh of text_money.
					value = f.FieldType == typeof(GameObject) ? o : o.GetComponent(f.FieldType);
				}
				else if (typeof(Texture).IsAssignableFrom(f.FieldType))
				{
					value = Tex(f.Name);
				}
				else if (f.FieldType == typeof(Material))
				{
					value = new Material { name = f.Name };
				}
				else if (f.FieldType == typeof(AudioClip))
				{
					value = new AudioClip { name = f.Name };
				}
				// When no rule matched, value is still null and the field stays null.
				f.SetValue(script, value);
			}
		}
	}

	static void Menu()
	{
		Begin();
		Add<spt_AdjustCamera>(Camera("camera3d"));
		Add<ScendToAndroid>(Obj("ScendToAndroid"));
		Add<UI_Test>(Obj("UI_Test"));
		GameObject collision = Obj("collision");
		// MenuController.Update ignores all touches while this collider is enabled, so it starts
		// disabled.
		collision.AddComponent<BoxCollider>().enabled = false;
		Add<Show_A_Moment_New>(collision);
		// Inactive at start; Wire gives it to the controller's loading field, and the controller's
		// Start copies it into GameDatas.loading.
		Art("loading", null, false);

		//主界面
		GameObject main = Obj("gui_main");
		Add<ActiveSelf>(main);
		foreach (T type in new[] { T.Wujing, T.Bisai, T.Setting, T.Renwu, T.Quit, T.Libao_Open, T.MoreGame, T.Paihang, T.Default })
		{
			Menu(type, main);
		}
		Add<TestTime>(Text("TestTime", main));
		GameObject other = Obj("gui_other");
		Menu(T.AddStar, other);
		Menu(T.AddGold, other);
		Add<ChangeTextColor>(Text("text_money", other)).color = new Color(1, 0.8f, 0, 1);
		Text("text_power", other);

		//车库
		GameObject garage = Obj("gui_garage");
		Menu(T.Cheku, garage);
		Menu(T.Shenji, garage);
		Text("text_carLevel", garage);
		GameObject[] cars = new GameObject[5];
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i] = Art("car_" + i, garage);
		}
		GameObject panel = Obj("garage_panel", null, false);
		Menu(T.GarageLeft, panel);
		Menu(T.GarageRight, panel);
		Menu(T.Return, null, false);
		Art("car_unlock", null, false);
		Art("car_price", null, false);
		Menu(T.UnlockCar, null, false);
		Art("button_buyCar", null, false);

		//签到
		GameObject sign = Obj("gui_sign");
		UI_Sign[] signs = new UI_Sign[7];
		for (int i = 0; i < signs.Length; i++)
		{
			// Builds Sign_1 to Sign_7, each with an active, a deactive and a dayInfo child, which
			// MenuController.Start switches through SetActive or SetDeActive.
			string day = "Sign_" + (i + 1);
			signs[i] = Add<UI_Sign>(Obj(day, sign));
			signs[i].active = Art(day + "_active", signs[i].gameObject);
			signs[i].deactive = Art(day + "_deactive", signs[i].gameObject);
			signs[i].dayInfo = Art(day + "_dayInfo", signs[i].gameObject);
		}
		Menu(T.Sign_Lingqu, sign);

		//弹出的面板
		GameObject gold = Obj("GUI_AddGold", null, false);
		for (int i = 1; i <= 3; i++)
		{
			// Three Buy_Gold buttons told apart only by their names, Button_Buy_1 to Button_Buy_3.
			Menu(T.Buy_Gold, gold, true, "Button_Buy_" + i);
		}
		Menu(T.Buy_Gold_Close, gold);
		Add<RotateObject>(Art("fx_jinbi", null, false)).speed = 90;
		GameObject renwu = Obj("GUI_Renwu", null, false);
		Menu(T.Renwu_Lingqu, renwu);
		Art("Renwu_finish", renwu, false);
		Menu(T.Renwu_Close, renwu);
		GameObject quit = Obj("GUI_QuitWindow", null, false);
		Menu(T.Quit_Confirm, quit);
		Menu(T.Quit_Close, quit);
		GameObject setting = Obj("GUI_SettingWindow", null, false);
		Menu(T.Setting_About, setting);
		Menu(T.Setting_Close, setting);
		Menu(T.Setting_About_Close, Obj("GUI_Setting_About", null, false));
		GameObject libao = Obj("gui_libao", null, false);
		Menu(T.Libao_Lingqu, libao);
		Menu(T.Libao_Close, libao);

		//地图：3张，每张10关
		GameObject map = Obj("gui_map", null, false);
		Menu(T.Map_Next, map);
		Menu(T.Map_Prev, map);
		Menu(T.Map_Return, map);
		Menu(T.Map_Lock, map, false);
		GameObject[] maps = new GameObject[3];
		UI_Level[] levels = new UI_Level[30];
		Material grey = new Material { name = "star_hui" };
		for (int i = 0; i < levels.Length; i++)
		{
			string name = "Level_" + (i + 1);
			// Every tenth level opens a new map parent, and only Map_1 starts active: index 13
			// goes under Map_2 as Level_14, with LV_Index 14.
			if (i % 10 == 0)
			{
				maps[i / 10] = Obj("Map_" + (i / 10 + 1), map, i == 0);
			}
			// Levels are buttons too, so they enter the controller's button array; Level_1 is the
			// one placed at (210, 150).
			GameObject level = Button(name, maps[i / 10]);
			Add<Level_Button>(level).LV_Index = i + 1;
			levels[i] = Add<UI_Level>(level);
			levels[i].button = level.GetComponent<MeshRenderer>();
			levels[i].dot = Art(name + "_dot", level).GetComponent<MeshRenderer>();
			levels[i].star = new MeshRenderer[3];
			for (int k = 0; k < 3; k++)
			{
				levels[i].star[k] = Art(name + "_star_" + (k + 1), level).GetComponent<MeshRenderer>();
				// All 90 stars share this one Material instance.
				levels[i].star[k].material = grey;
			}
		}
		GameObject start = Obj("GUI_LevelStart", null, false);
		Text("Level_Name", start);
		Text("Level_Description", start);
		Text("Level_Jiangli_jinbi", start);
		Text("Level_TargetDescription", start);
		GameObject go = Menu(T.Map_Level_Start, start);
		Art("Level_Tiaozhan", go);
		Art("Level_TiaozhanAgain", go);
		MeshRenderer[] stars = new MeshRenderer[3];
		for (int k = 0; k < 3; k++)
		{
			stars[k] = Art("Level_Start_Star_" + (k + 1), start).GetComponent<MeshRenderer>();
		}
		Menu(T.Map_Level_Close, start);

		//控制器最后：它的Start要用到按钮
		GameObject controller = Obj("GameController");
		controller.tag = "GameController";
		controller.AddComponent<AudioSource>();
		MenuController mc = Add<MenuController>(controller);
		// A copy of the list as it stands, so every button must be built before this line; it
		// holds 67.
		mc.buttons = buttons.ToArray();
		mc.cars = cars;
		mc.Map = maps;
		mc.levels = levels;
		mc.signs = signs;
		mc.Level_Start_Star = stars;
		// These lookups find the buttons under the enum names that Menu gave them.
		mc.Button_Return = named["Return"];
		mc.button_wujing = named["Wujing"];
		mc.button_bisai = named["Bisai"];
		mc.button_libao = named["Libao_Open"];
		mc.shenji = named["Shenji"];
		mc.car_price_buy = named["UnlockCar"];
		mc.map_unlock = named["Map_Lock"];
		// Runs last, so the fields set above stay as they are and every object of the scene exists
		// for the lookup.
		Wire();
	}

	/// <summary>
	/// Builds the play scene; the car comes before the controller so that its script can be handed
	/// over as sp.
	/// </summary>
	static void Game()
	{
		Begin();
		GameObject car = Obj("Player");
		car.tag = "Player";
		car.transform.position = new Vector3(480, 100, 0);
		car.AddComponent<MeshRenderer>().materials = new[] { new Material { name = "car_body" }, new Material { name = "car_glass" } };
		spt_PlayerGame player = Add<spt_PlayerGame>(car);
		Add<ButtonMove>(Button("Button_Left", null)).type = 0;
		Add<ButtonMove>(Button("Button_Right", null)).type = 1;
		GameObject hp = Obj("UI_HP");
		Add<UI_HP>(hp);
		Text("text", hp);
		Text("hptext", hp);
		GameObject distance = Obj("UI_Distance");
		Add<UI_Distance>(distance);
		Text("blackText", distance);
		Art("moveBar", distance);
		Add<Medal>(Art("Medal")).textures = new List<Texture> { Tex("textures_0"), Tex("textures_1"), Tex("textures_2") };
		GameObject over = Obj("gui_gameover");
		Add<GameButton>(Button("chongxintiaozhan", over)).buttonType = GameButton.GameButtonType.chongxintiaozhan;
		Add<GameButton>(Button("toMainMenu", over)).buttonType = GameButton.GameButtonType.toMainMenu;
		Add<spt_Game_Button_CarWeapon>(Art("gui_button_lightning"));
		// A child of the lightning button, found through named and starting inactive; Wire hands
		// it to the button script's glow field by its name.
		Art("glow", named["gui_button_lightning"], false);
		Text("LightningNum");
		Art("pre_fuhuo", null, false);
		Add<MakeInvincibleAnimate>(Art("invincible")).invincibleTime = 3;
		GameObject controller = Obj("GameController");
		controller.tag = "GameController";
		// Set here because no object is named sp for Wire to match.
		Add<MainController>(controller).sp = player;
		Wire();
	}

	// The purchase overlay: a spinner under its panel, which closes when the answer comes.
	public static Purchase PurchaseOverlay()
	{
		// Built with new GameObject rather than Obj, so it is in neither named nor scripts, and
		// Wire never fills it.
		GameObject panel = new GameObject("PurchaseOverlay");
		GameObject spinner = new GameObject("spinner");
		spinner.transform.parent = panel.transform;
		spinner.AddComponent<MeshRenderer>();
		Purchase purchase = spinner.AddComponent<Purchase>();
		purchase.tex_loading_image = new Texture2D[12];
		for (int i = 0; i < 12; i++)
		{
			purchase.tex_loading_image[i] = Tex("tex_loading_image_" + i);
		}
		return purchase;
	}
}
