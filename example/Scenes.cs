// Unity's part of the game: the scenes the scripts load, with the values Unity's inspector would hold.
// Art is a named, blank Texture.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every object of a scene goes through here; for a GUITexture, x and y are fractions of the
	/// screen, and for the rest they are world units.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, params Type[] types)
	{
		var go = new GameObject(name, types);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A GUITexture at viewport x, y with its pixel inset.</summary>
	static GameObject Gui(string name, float x, float y, Rect inset, params Type[] types)
	{
		// GUITexture comes first in the list so go.guiTexture is set before its inset is written.
		var go = Make(name, x, y, 0, new[] { typeof(GUITexture) }.Concat(types).ToArray());
		go.guiTexture.pixelInset = inset;
		return go;
	}

	static List<Texture> Textures(int count)
	{
		// Textures are named by index, "0" to count - 1, so the screen command shows which digit
		// or frame a script picked.
		return Enumerable.Range(0, count).Select(i => new Texture { name = i.ToString() }).ToList();
	}

	static Highscore[] Table()
	{
		return Enumerable.Range(0, 10).Select(i => new Highscore { name = "-", wynik = 0 }).ToArray();
	}

	/// <summary>
	/// Engine.Open calls this after destroying every object; levels 1 and 2 share the court, and
	/// level 2 adds the 3D menu.
	/// </summary>
	public static void Build(int level)
	{
		if (level == 0)
		{
			var menu = new GameObject("menu", typeof(AudioSource), typeof(Mainmenu), typeof(Esc), typeof(Poziommenu));
			// A behaviour disabled here gets no Start from Engine.Frame until a script enables it.
			menu.GetComponent<Esc>().enabled = false;
		}
		if (level == 1 || level == 2)
			Court(level);
		if (level == 3)
		{
			var rezultat = Make("rezultat", 0.5f, 0.9f, 0, typeof(AudioSource), typeof(GUIText), typeof(HighScore), typeof(DisplayHighscore));
			rezultat.GetComponent<DisplayHighscore>().score = Table();
			var highS = Make("highS", 0.5f, 0.95f, 0, typeof(GUIText));
			highS.guiText.text = "Highscores";
			highS.guiText.enabled = false;
		}
		if (level == 4)
			new GameObject("rezultat", typeof(AudioSource), typeof(DisplayHighscore)).GetComponent<DisplayHighscore>().score = Table();
		if (level == 5)
			new GameObject("loading", typeof(loading));
		if (level == 6)
			new GameObject("howtoplay", typeof(howtoplay));
		if (level == 7)
			new GameObject("menu", typeof(AudioSource), typeof(difficultyMenu));

		// Every public GUIStyle field gets a style named after the field, every GUITexture a texture
		// named after its object.
		foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
			foreach (FieldInfo f in b.GetType().GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
				f.SetValue(b, new GUIStyle { name = f.Name });
		foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
			if (t.texture == null)
				t.texture = new Texture { name = t.name };
	}

	static void Court(int level)
	{
		// Camera.main finds its camera by the name "Main Camera", which Scenes.Point uses to place
		// touches on world objects.
		Make("Main Camera", 0, 3, -10, typeof(Camera), typeof(ShowFps));
		Make("reflection", 0, -3, -10, typeof(Camera), typeof(ObliqueNear));

		var ball = Make("ball", 2, 3.3f, -3, typeof(Rigidbody), typeof(Collider), typeof(Renderer));
		ball.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Four sources in this order become a1, a2, lose and win.
		var sources = Enumerable.Range(0, 4).Select(i => ball.AddComponent<AudioSource>()).ToArray();
		var bounce = ball.AddComponent<BounceBall>();
		ball.AddComponent<RotateBall>();
		bounce.rigid = ball.rigidbody;
		bounce.thisTransform = ball.transform;
		bounce.a1 = sources[0];
		bounce.a2 = sources[1];
		bounce.lose = sources[2];
		bounce.win = sources[3];
		bounce.boost = 1.2f;
		bounce.dziesiatkiEnemy = Textures(2);
		bounce.dziesiatkiMy = Textures(2);
		bounce.jednosciEnemy = Textures(10);
		bounce.jednosciMy = Textures(10);
		Make("light", 2, 3.3f, -3, typeof(FollowTransform)).GetComponent<FollowTransform>().targetTransform = ball.transform;

		// Five 64-pixel digits centred at 0.3 to 0.7 of the width: i = 2, "dwukropek", gets x 0.5
		// * 1280 - 32 = 608.
		string[] digits = { "player2WynikD", "player2Wynik", "dwukropek", "player1WynikD", "player1Wynik" };
		for (int i = 0; i < digits.Length; i++)
			Gui(digits[i], 0.3f + 0.1f * i, 0.9f, new Rect(-32, -32, 64, 64));
		foreach (string name in new[] { "YouWin", "YouLose", "odliczanie" })
			Gui(name, 0.5f, 0.5f, new Rect(-200, -100, 400, 200));
		var left = Gui("LeftJoystick", 0, 0, new Rect(0, 0, 230, 230), typeof(Joystick));
		// Viewport x is 0, so the inset alone places this pad: with the 1280-pixel screen at build
		// time it spans 1050 to 1280.
		var right = Gui("RightJoystick", 0, 0, new Rect(Screen.width - 230, 0, 230, 230), typeof(Joystick));
		var press = Gui("PressButton", 0.5f, 0.5f, new Rect(), typeof(TapScreen), typeof(resize));
		press.GetComponent<resize>().tex = press.guiTexture;

		var riceball = Player("Riceball", 3, typeof(NewMove));
		var move = riceball.GetComponent<NewMove>();
		move.moveJoystick = left.GetComponent<Joystick>();
		move.rotateJoystick = right.GetComponent<Joystick>();
		move.thisTransform = riceball.transform;
		move.anima = riceball.animation;
		move.character = riceball.GetComponent<CharacterController>();
		var opponent = Player("Riceball 1", -3, typeof(SmoothFollow));
		var follow = opponent.GetComponent<SmoothFollow>();
		follow.target = ball.transform;
		follow.thisTransform = opponent.transform;

		// Two court halves, boxes 6 by 0.1 by 4 centred at x -3 and 3, meet at x 0; raycasts use
		// position and localScale as the box.
		Make("BoiskoEnemy", -3, 0, -3, typeof(Collider)).transform.localScale = new Vector3(6, 0.1f, 4);
		var boiskoMy = Make("BoiskoMy", 3, 0, -3, typeof(Collider));
		boiskoMy.transform.localScale = new Vector3(6, 0.1f, 4);
		// Find works here because reflection was made at the top of this method.
		GameObject.Find("reflection").GetComponent<ObliqueNear>().plane = boiskoMy.transform;

		// Shadow looks the ball up by name, so the ball must exist before any shadow is made.
		var cien = Shadow("cien_bala", ball).AddComponent<Cien>();
		cien.target = ball.transform;
		cien.scaleFactor = 0.1f;
		foreach (var player in new[] { riceball, opponent })
		{
			var bulba = Shadow(player == riceball ? "cien_bulba" : "cien_bulba1", player).AddComponent<CienBulba>();
			bulba.target = player.transform;
			bulba.scaleFactor = 0.1f;
		}

		var gameMenu = new GameObject("menu", typeof(AudioSource), typeof(GameMenu), typeof(MakeButtonGui), typeof(EscButton)).GetComponent<GameMenu>();
		gameMenu.GetComponent<EscButton>().enabled = false;
		var countdown = Textures(3);
		gameMenu.odlicz0 = countdown[0];
		gameMenu.odlicz1 = countdown[1];
		gameMenu.odlicz2 = countdown[2];
		new GameObject("menuPoziom", typeof(AudioSource), typeof(GuiButtonPoziom));

		if (level != 2)
			return;
		new GameObject("Menu", typeof(Animation), typeof(Menu3D));
		new GameObject("menu_w", typeof(Animation));
		string[] items = { "novice", "difficulty", "highscore", "exit", "adept", "master", "godlike" };
		// The first four items sit on row y 3.6 at x -1.2, -0.4, 0.4 and 1.2; the last three sit
		// on row 2.6, moved right 0.4: adept at -0.8, master at 0, godlike at 0.8.
		for (int i = 0; i < items.Length; i++)
			Make(items[i], -1.2f + 0.8f * (i % 4) + (i < 4 ? 0 : 0.4f), i < 4 ? 3.6f : 2.6f, -8, typeof(Collider)).transform.localScale = new Vector3(0.5f, 0.3f, 0.1f);
	}

	static GameObject Player(string name, float x, Type control)
	{
		var go = Make(name, x, 0, -3, typeof(CharacterController), typeof(Rigidbody), typeof(Animation), control);
		// Setting isKinematic also zeroes the body's velocity.
		go.rigidbody.isKinematic = true;
		// A child renderer, listed by screen as Riceball/Bone001 or Riceball 1/Bone001.
		new GameObject("Bone001", typeof(Renderer)).transform.parent = go.transform;
		return go;
	}

	static GameObject Shadow(string name, GameObject target)
	{
		var go = Make(name, target.transform.position.x, 0, -3, typeof(Renderer), typeof(Collider), typeof(ignoreBall));
		go.GetComponent<ignoreBall>().ball = GameObject.Find("ball").transform;
		return go;
	}

	/// <summary>The GUI point where NAME shows: a GUITexture's centre, an object seen by the main camera,
	/// or else a control drawn in the last frame with that style name or text.</summary>
	public static Vector2? Point(string name)
	{
		// A GUITexture wins over a camera projection, and both win over controls drawn by OnGUI.
		GameObject go = GameObject.Find(name);
		if (go != null && go.guiTexture != null)
		{
			Rect r = go.guiTexture.GetScreenRect();
			// GetScreenRect counts from the bottom and GUI from the top: YouWin at viewport 0.5,
			// 0.5 with inset (-200, -100, 400, 200) gives rect (440, 260, 400, 200) and point
			// (640, 720 - 260 - 100 = 360).
			return new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
		}
		if (go != null && Camera.main != null)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			return new Vector2(p.x, Screen.height - p.y);
		}
		foreach (var d in GUI.drawn)
			if (d.Key == name)
				return new Vector2(d.Value.x + d.Value.width / 2, d.Value.y + d.Value.height / 2);
		return null;
	}
}
