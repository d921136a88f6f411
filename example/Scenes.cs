// Does the Unity host's part, on the engine stand-in of stubs/UnityEngine: the assets that the game
// loads and its scenes as code, with every field set that the Unity editor would have set.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register must run before Player.Load, because Load builds a scene by calling the builder stored
/// in Player.Scenes, and Resources.Load only finds what Register puts in Player.Assets.
/// </summary>
public static class Scenes
{
	// The empty cell's placeholder, which is transparent.
	public static Texture2D Empty;

	public static void Register()
	{
		for (int i = 1; i <= 5; i++)
			Texture("Animal/k" + i);
		// Texture names keep only the last path part, and Program.Show prints a sprite by the last
		// character of that name, so a sprite drawn with k3 shows as 3 there; one drawn with Empty
		// is left out.
		Empty = Texture("Animal/k6");
		// Registers 5 × 7 = 35 textures, from "Animal/1/del1" to "Animal/5/del7"; all five sets
		// reuse the names del1 to del7, so only the path tells them apart.
		for (int i = 1; i <= 5; i++)
			for (int j = 1; j <= 7; j++)
				Texture("Animal/" + i + "/del" + j);
		// Text is added before Num7 because Num.SetText looks up the Text on its own object.
		GameObject scoreNum = Player.Prefab(new GameObject("ScoreNum"));
		scoreNum.AddComponent<Text>();
		scoreNum.AddComponent<Num7>();
		Animal animal = Prefab("Animal/Animal").AddComponent<Animal>();
		animal.gameObject.AddComponent<SpriteRenderer>();
		// Instantiate only redirects references to the copied object's own object and components,
		// so every copy of Animal still points at this one ScoreNum prefab.
		animal.ScoreNumObject = scoreNum;
		GameObject block = Prefab("Block");
		block.AddComponent<SpriteRenderer>().sprite = Sprite.Create(Texture("Block/shard"), new Rect(), new Vector2());
		block.AddComponent<BlockSP>();
		GameObject boom = Prefab("Animal/Boom");
		boom.AddComponent<SpriteRenderer>();
		boom.AddComponent<Boom>();
		// playOnAwake is still false when AddComponent runs the source's creation step, so the
		// prefab stays silent; each Instantiate copies the true flag and plays once.
		Prefab("Sound/DelSound").AddComponent<AudioSource>().playOnAwake = true;
		Player.Scenes["BeginScene"] = Menu;
		// Game and Learn are built by the same builder.
		Player.Scenes["Game"] = Board;
		Player.Scenes["Learn"] = Board;
	}

	static Texture2D Texture(string path)
	{
		var texture = new Texture2D(64, 64) { name = path.Split('/').Last() };
		Player.Assets[path] = texture;
		return texture;
	}

	static GameObject Prefab(string path)
	{
		// Taken out of Player.objects, so Find, FindObjectsOfType and the frame loop skip the
		// prefab; only Instantiate brings copies into the scene.
		var prefab = Player.Prefab(new GameObject(path.Split('/').Last()));
		Player.Assets[path] = prefab;
		return prefab;
	}

	/// <summary>
	/// An inactive object also hides all objects under it, since activeInHierarchy checks every
	/// parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Text is added first, as in Register, because Num reads the Text on its own object.
	/// </summary>
	static T Number<T>(string name) where T : Num, new()
	{
		return Add<Text>(name).gameObject.AddComponent<T>();
	}

	// A button whose click sound plays first, then what the scene wires to it.
	static void Button(string name, GameObject parent, Action click)
	{
		var go = Obj(name, parent);
		go.AddComponent<AudioSource>();
		var button = go.AddComponent<Button>();
		button.onClick.AddListener(go.AddComponent<ButtonClickSound>().PlaySound);
		button.onClick.AddListener(click);
	}

	static void Menu()
	{
		var begin = Add<BeginScene>("BeginScene");
		begin.BgSound = Player.Prefab(new GameObject("BgSound"));
		var music = begin.BgSound.AddComponent<AudioSource>();
		music.loop = true;
		begin.BgSound.AddComponent<DelAudio>().m_Music = music;
		begin.m_SaveData = Player.Prefab(new GameObject("SaveData"));
		begin.myIAP = Add<MyIAP>("MyIAP");
		var events = Add<GameButtonEvent>("ButtonEvent");
		begin.Setting = Obj("Setting", null, false);
		// Both scripts share this one image, and it starts disabled, so Program.Show does not list
		// it.
		begin.m_NoSound = events.m_NoSound = Add<Image>("Img_NoSound", begin.Setting);
		events.m_NoSound.enabled = false;
		Button("Btn_Sound", begin.Setting, events.SetSoundPlay);
		begin.LoginPage = Add<Image>("LoginPage", null, false).gameObject;
		// Makes Img_Claimed1 to Img_Claimed7 under the hidden login page.
		begin.m_LQS = Enumerable.Range(1, 7).Select(i => Add<Image>("Img_Claimed" + i, begin.LoginPage)).ToArray();
		// ShowLoginPage runs before HideLogin on each claim.
		Button("Btn_Claim", begin.LoginPage, () => { begin.ShowLoginPage(); begin.HideLogin(); });
		begin.MaxScore = Number<Num5>("MaxScore");
		begin.GWS = Enumerable.Range(1, 3).Select(i => Add<Image>("Img_Title" + i)).ToArray();
		var help = Add<Image>("Help", null, false).gameObject;
		Button("Btn_CloseHelp", help, () => begin.HideScreen(help));
		Button("Btn_Help", null, () => begin.ShowScreen(help));
		Button("Btn_Start", null, events.BeginGame);
		Button("Btn_Map", null, events.LoadMap);
		Button("Btn_More", null, events.MoreGame);
		Button("Btn_Rank", null, events.GameCenter);
		Button("Btn_Setting", null, begin.ShowSetting);
	}

	static void Board()
	{
		var game = Add<Game>("Game");
		game.gameObject.AddComponent<AudioSource>();
		var events = Add<GameButtonEvent>("ButtonEvent");
		events.m_Mask = Add<Image>("Img_Mask");
		events.m_Mask.enabled = false;
		// The pause buttons can only be found by Program.Press while this screen is active, since
		// Find skips objects under an inactive parent.
		events.m_PauseScreen = Add<Image>("PauseScreen", null, false).gameObject;
		events.m_NoSound = Add<Image>("Img_NoSound", events.m_PauseScreen);
		Button("Btn_Resume", events.m_PauseScreen, events.ResumeGame);
		Button("Btn_Restart", events.m_PauseScreen, events.ResetGame);
		Button("Btn_Home", events.m_PauseScreen, events.BackHome);
		Button("Btn_Sound", events.m_PauseScreen, events.SetSoundPlay);
		Button("Btn_Pause", null, events.PauseGame);

		var screen = Add<GameScreen>("GameScreen");
		game.m_GameScreen = screen.gameObject;
		screen.HammerMark = Add<Image>("Img_HammerOn", null, false).gameObject;
		screen.ChangeMark = Add<Image>("Img_ChangeOn", null, false).gameObject;
		screen.TimeMark = Add<Image>("Img_PaintOn", null, false).gameObject;
		// Each shop adds its own Btn_Close, so several objects share that name; Press acts on the
		// first active one in scene order.
		screen.CZScreen = Shop("HammerShop");
		screen.XGScreen = Shop("ChangeShop");
		screen.JSScreen = Shop("PaintShop");
		screen.CPScreen = Shop("RefreshShop");
		screen.SaveMeScreen = Add<Image>("SaveMe", null, false).gameObject;
		// A second Btn_Restart and Btn_Home; whichever of PauseScreen and SaveMe is active decides
		// which pair Press reaches.
		Button("Btn_Restart", screen.SaveMeScreen, events.ResetGame);
		Button("Btn_Home", screen.SaveMeScreen, events.BackHome);

		game.m_SBSound_GameObject = Add<AudioSource>("SBSound").gameObject;
		game.addSoundPrefab = Player.Prefab(new GameObject("AddSound"));
		// Each Instantiate of this prefab plays its sound at once.
		game.addSoundPrefab.AddComponent<AudioSource>().playOnAwake = true;
		game.ScoreNum = Number<Num>("ScoreNum");
		game.TargetNum = Number<Num4>("TargetNum");
		game.MaxScoreNum = Number<Num4>("MaxScoreNum");
		game.HammerNum = Number<Num2>("HammerNum");
		game.ChangeNum = Number<Num2>("ChangeNum");
		game.HourglassNum = Number<Num2>("PaintNum");
		game.RefreshNum = Number<Num2>("RefreshNum");
		game.gril = Add<Gril>("Gril");
		// Gril.HitGW plays on the Animator of its own object, so the Animator must sit beside
		// Gril.
		game.gril.gameObject.AddComponent<Animator>();
		game.gameBG = Obj("GameBG");
		game.BG = Add<Image>("BG");
		game.SJSound = Obj("SJSound");
		game.Txt_Level = Add<Text>("Txt_Level");
		game.Txt_Score = Add<Text>("Txt_Score");
		game.Img_BC = Praise("Img_BC");
		game.Img_TB = Praise("Img_TB");
		game.Img_SL = Praise("Img_SL");
		game.Img_SZBG = Obj("Img_SZBG", null, false);
		game.Img_SZ = Add<Image>("Img_SZ", game.Img_SZBG);
		game.Img_SZBGJT = Add<Image>("Img_SZBGJT", game.Img_SZBG);
		for (int i = 1; i <= 5; i++)
		{
			// The copy is needed because a C# for loop shares one variable; without it every
			// lambda would see 6 after the loop, while with it Btn_K3 calls ChangeColor(3).
			int color = i;
			Button("Btn_K" + i, game.Img_SZBG, () => game.ChangeColor(color));
		}
		Button("Btn_ClosePalette", game.Img_SZBG, game.HideSZ);
		Button("Btn_Hammer", null, game.CZAnimal);
		Button("Btn_Change", null, game.IsChangeAnimal);
		Button("Btn_Paint", null, game.IsSZAnimal);
		Button("Btn_Refresh", null, game.ResetAnimals);
		// At (0, 0) the screen pixel (320, 568) maps to world origin; the menu has no camera, so
		// Program.Show falls back to the origin there.
		Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
	}

	static GameObject Shop(string name)
	{
		var shop = Add<Image>(name, null, false).gameObject;
		// The lambda captures this shop, so each close button hides only its own shop.
		Button("Btn_Close", shop, () => shop.SetActive(false));
		return shop;
	}

	static Image Praise(string name)
	{
		var image = Add<Image>(name, null, false);
		image.gameObject.AddComponent<Animator>();
		return image;
	}
}
