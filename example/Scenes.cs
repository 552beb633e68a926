// The scenes, as the engine's editor would hold them: each builder places the scripts on objects named and
// tagged as the scripts look them up, sets the fields that the inspector would, and gives every unset art
// field a blank placeholder named after the field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const string Ads = "http://ads.example/ads.php?market_id=com.example.mad.police.racing";
	// The results scene places interstitialSageata, or sageataInterstital, which does the same, when this is set.
	public static bool OtherInterstitial;

	public static void Register()
	{
		Engine.Scenes.Clear();
		Add("startScene", Title);
		Add("garage", () => { Place<CameraBehaviour>("Main Camera", "MainCamera").gameObject.AddComponent<Camera>(); Place<Light>("light"); });
		Add("gogu", Results);
		Add("showroom", Colours);
		Add("afterraace", AfterRace);
		Add("map", () => { Place<GUITexture>("background"); Place<GUITexture>("Title"); Place<map>("map"); });
		Add("gogu2", Race);
		Add("menu", () => { Place<GUITexture>("menu"); Place<scene1>("menu").play = true; Place<butoane>("more"); });
		Add("preloader", () => { });
		Add("share", Race);
		Add("splash", () => Place<next>("splash"));
		Add("movie", Movie);
	}

	static void Add(string name, Action build) => Engine.Scenes.Add((name, build));

	// Adds a component to the object of that name, made if the scene has none yet (kept objects aside).
	public static T Place<T>(string name, string tag = null) where T : Component, new()
	{
		GameObject o = Engine.SceneObjects.FirstOrDefault(x => x.name == name) ?? new GameObject(name);
		if (tag != null) o.tag = tag;
		T c = o.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(c) == null) f.SetValue(c, Blank(f.FieldType, f.Name));
			else if (f.GetValue(c) is UnityEngine.Object[] art)
				for (int i = 0; i < art.Length; i++) art[i] = art[i] ?? Blank(f.FieldType.GetElementType(), f.Name + i);
		return c;
	}

	// A blank placeholder of that art type, or null for any other type.
	static UnityEngine.Object Blank(Type type, string name) =>
		type == typeof(Texture) || type == typeof(Texture2D) ? new Texture2D(64, 64) { name = name }
		: type == typeof(AudioClip) ? new AudioClip { name = name }
		: type == typeof(Font) ? new Font { name = name } : null;

	static GameObject At(GameObject o, float x, float y, float z, float yaw = 0, float pitch = 0)
	{
		o.transform.position = new Vector3(x, y, z);
		o.transform.rotation = Quaternion.Euler(pitch, yaw, 0);
		return o;
	}

	static void Title()
	{
		if (GameObject.Find("exit") == null)
		{
			// At launch: the objects that the scripts keep across scenes, and the launch redirect.
			Place<dontdestroy>("guiblack").gameObject.AddComponent<GUITexture>();
			Place<exit>("exit");
			Place<emi>("emi");
			Place<AudioSource>("career"); Place<activity>("career");
			Place<AudioSource>("BackgroundSound"); Place<Timer>("BackgroundSound");
			Place<GUITexture>("status"); Place<status>("status");
			foreach (string part in new[] { "ExitPanel", "ContinueExit", "MoreGamesExit", "QuitExit", "newGameExit" })
				Place<Image>(part).enabled = false;
			foreach (string part in new[] { "ExitPanel", "ContinueExit", "MoreGamesExit", "QuitExit", "newGameExit", "SageataBackground", "SageataImage" })
				Place<dontdestroy>(part);
			Place<Image>("SageataImage");
			Place<ExitScript>("ExitCanvas");
			Place<sageata>("promo").appId = "com.example.mad.police.racing";
			Place<inceput>("inceput");
		}
		Place<Textures>("title").isTitle = true;
	}

	static void AfterRace()
	{
		// The interstitial keeps itself across scenes; from here on it sets the time scale in every scene.
		if (GameObject.Find("interstitial") == null)
		{
			Place<dontdestroy>("imagine").gameObject.AddComponent<GUITexture>();
			if (OtherInterstitial) Place<sageataInterstital>("interstitial").link = Ads;
			else Place<interstitialSageata>("interstitial").link = Ads;
		}
		Place<Renderer>("rezultat");
		Place<GUITexture>("again"); Place<scene1>("again").again = true;
	}

	static void Results()
	{
		Place<final>("final");
		Place<GUIText>("scorul"); Place<guis>("scorul").timps = true;
		Place<GUIText>("rating"); Place<guis>("rating").rating = true;
		Place<GUIText>("best"); Place<guis>("best").record = true;
	}

	static void Colours()
	{
		if (GameObject.Find("Ferrari1") == null) Place<showroom>("Ferrari1");
		Place<Renderer>("458");
		new GameObject("galben").tag = "transmite";
		Place<GUITexture>("loadin");
		Place<Menu>("race").isRace = true;
		Place<AudioSource>("race");
		GameObject carrier = Engine.Asset(new GameObject("carrier") { tag = "transmite" });
		carrier.AddComponent<dontdestroy>();
		Place<scene2>("race").prefab = carrier.transform;
	}

	static void Race()
	{
		// Without a colour sent from the showroom, the car gets the showroom's first colour.
		if (GameObject.FindGameObjectWithTag("transmite") == null) Place<dontdestroy>("galben", "transmite");
		// The road runs along x = z: the car drives along its own z, the thief along its own y, traffic along its own x.
		GameObject ferrari = At(Place<CubeBehaviour>("Ferrari").gameObject, 0, 0, 1, 45);
		Place<AudioSource>("Ferrari"); Place<Collider>("Ferrari");
		Place<Animation>("masina").transform.parent = ferrari.transform;
		Place<AudioSource>("Gars"); Place<Gears>("Gars");
		Place<GUIText>("Textul"); Place<guis>("Textul").bbother = true;
		Place<Rpm>("Rpm");
		At(Place<Collider>("thief").gameObject, 60, 0, 61, 45, 90);
		Place<girofar>("girofar"); Place<Light>("albastru"); Place<Light>("rosu");
		Place<GUIText>("timp");
		Place<dontdestroy>("timpul", "timee");
		Place<GUITexture>("busted"); new GameObject("transparetn");
		Place<GUITexture>("refueling").enabled = false;
		foreach (string car in new[] { "458", "459", "Nexion", "Sewrool", "Bewner", "DeKram", "Lorgwinn", "Fiorria" })
			Place<Renderer>(car).enabled = car.StartsWith("4");
		Place<Animation>("sageata"); Place<distance>("distance");
		Place<lights>("lights");
		Transform lights1 = At(new GameObject("lights1"), 10, 0, 11).transform, lights2 = At(new GameObject("lights2"), 23, 0, 24).transform;
		foreach (var (group, parent) in new[] { ("lumini1", lights1), ("lumini1", lights1), ("lumini2", lights2), ("lumini2", lights2) })
		{
			GameObject light = new GameObject(group) { tag = group };
			light.AddComponent<Light>();
			light.transform.parent = parent;
		}
		At(new GameObject("part1l"), 0, 0, 4); At(new GameObject("part2l"), 180, 0, 189); At(new GameObject("part1r"), 0, 0, -4); At(new GameObject("part2r"), 190, 0, 187);
		foreach (var (name, x, lane) in new[] { ("bus", 20f, "lane1"), ("tractor", 35f, "lane2"), ("jeep", 50f, "lane3"), ("nissan", 65f, "lane4") })
		{
			BusBehaviour vehicle = Place<BusBehaviour>(name);
			typeof(BusBehaviour).GetField(name).SetValue(vehicle, true);
			typeof(BusBehaviour).GetField(lane).SetValue(vehicle, true);
			At(vehicle.gameObject, x, 0, x + 1, -45).AddComponent<Collider>();
		}
		At(Place<Collider>("finish", "finish").gameObject, 2000, 0, 2001);
		At(Place<Collider>("cone", "cone").gameObject, 40, 0, 41);
		Place<Renderer>("blink"); Place<intermitent>("blink");
		Place<Renderer>("text"); Place<text>("text");
		Place<GUITexture>("rpmdial"); Place<Textures>("rpmdial").isRpm = true;
		Place<GUITexture>("leftdial"); Place<Textures>("leftdial").isLRpm = true;
		Place<GUITexture>("rightdial"); Place<Textures>("rightdial").isRRpm = true;
		Place<GUITexture>("shiftdial"); Place<Textures>("shiftdial").isDShift = true;
		Place<GUITexture>("rpmgauge"); Place<guis>("rpmgauge").rpm = true;
		Place<GUITexture>("kmgauge"); Place<guis>("kmgauge").km = true;
		Place<GUITexture>("colourgauge"); Place<guis>("colourgauge").ccolor = true;
	}

	static void Movie()
	{
		Place<AudioSource>("movie").clip = new AudioClip { name = "music" };
		control film = Place<control>("movie");
		film.camera1 = Place<Camera>("camera1").gameObject;
		film.camera2 = At(Place<Camera>("camera2").gameObject, 5, 0, 5);
		film.camera3 = Place<Camera>("camera3").gameObject;
		new GameObject("man");
	}
}
