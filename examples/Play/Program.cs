// Plays the engine's part for the game's scripts: builds the scenes Home and BonFire as their
// scene files would, and runs frames from the keys, contacts and window sizes typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Play {

	public const float frameLength = 0.02f;

	public static void Main() {
		Host.sceneBuilder = Build;
		Host.Load("Home");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : "";
			if (command == "wait") {
				int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frameLength);
				for (int i = 0; i < frames; ++i) {
					Host.Frame(frameLength);
				}
			} else if (command == "touch") {
				Host.Contact(Find(words[1]), Find(words[2]));
			} else if (command == "size") {
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
			} else if (command == "show") {
				Show();
			} else {
				Host.Frame(frameLength, words.Select(Enum.Parse<KeyCode>).ToArray());
			}
		}
	}

	/// <summary>
	/// The newest active object of that name.
	/// </summary>
	public static GameObject Find(string name) {
		return Host.scene.LastOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	static void Show() {
		foreach (GameObject g in Host.scene.Where(g => g.activeInHierarchy)) {
			Console.WriteLine($"{g.name} position {g.transform.position} scale {g.transform.localScale}");
			foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform))) {
				var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(UnityEngine.Object)).Select(f => f.Name + "=" + Format(f.GetValue(c)));
				var properties = c.GetType().GetProperties().Where(p => p.DeclaringType.IsSubclassOf(typeof(Component))).Select(p => p.Name + "=" + Format(p.GetValue(c)));
				Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", fields.Concat(properties)));
			}
		}
	}

	static string Format(object value) {
		if (value is UnityEngine.Object o) {
			return o == null ? "null" : o.name;
		}
		if (value is Array a) {
			return "[" + string.Join(" ", a.Cast<object>().Select(Format)) + "]";
		}
		return value == null ? "null" : value.ToString();
	}

	/// <summary>
	/// Builds a scene by its name, with the objects, tags, components and inspector fields that its
	/// scene file holds.
	/// </summary>
	public static void Build(string scene) {
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		if (scene == "Home") {
			new GameObject("Title").AddComponent<HomeSceneController>();
			return;
		}
		camera.gameObject.AddComponent<FixCameraRatio>().camra = camera;
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.gameObject.AddComponent<AudioSource>();
		game.returnText = new GameObject("ReturnText");
		game.returnText.SetActive(false);
		game.leftPlayer = Player(PlayerFlag.Left, -3);
		game.rightPlayer = Player(PlayerFlag.Right, 3);
		GameObject bonfire = Body("Fire", 0, -2, "Untagged");
		bonfire.AddComponent<fire>();
		bonfire.AddComponent<AudioSource>();
		bonfire.GetComponent<Collider2D>().isTrigger = true;
		Body("Ground", 0, -4, "Ground").AddComponent<Ground>();
		Body("Flower", 1.5f, -3, "Untagged").AddComponent<Flower>();
		StuffsSpawner spawner = Body("Spawner", 0, 6, "Untagged").AddComponent<StuffsSpawner>();
		spawner.stuffPrefabs = new[] { Item("Stuff"), Item("Pot") };
	}

	static GameObject Body(string name, float x, float y, string tag) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Collider2D>();
		return g;
	}

	static PlayerController Player(PlayerFlag flag, float x) {
		PlayerController player = Body(flag + "Player", x, 0, "Untagged").AddComponent<PlayerController>();
		player.playerFlag = flag;
		player.rigBody = player.gameObject.AddComponent<Rigidbody2D>();
		player.hingeJoint2d = player.gameObject.AddComponent<HingeJoint2D>();
		GameObject headObject = Body(flag + "Head", x, 2, "Player");
		headObject.transform.parent = player.transform;
		SpriteRenderer face = headObject.AddComponent<SpriteRenderer>();
		Head head = player.head = headObject.AddComponent<Head>();
		head.playerFlag = flag;
		head.fixedJoint = headObject.AddComponent<FixedJoint2D>();
		head.fixedJoint.enabled = false;
		head.stateFacesAnimation = Faces(flag + "State", face);
		head.victoryFacesAnimation = Faces(flag + "Victory", face);
		face.sprite = head.stateFacesAnimation.victoryFaces[0];
		GameObject flames = new GameObject(flag + "Flames");
		flames.transform.parent = headObject.transform;
		flames.transform.position = headObject.transform.position;
		flames.SetActive(false);
		head.catchedFires = new[] { flames };
		head.getStuffSound = Sound(headObject, flag + "Head get");
		head.throwObjectSound = Sound(headObject, flag + "Head throw");
		return player;
	}

	/// <summary>
	/// Blank placeholder sprites, named for what they would show.
	/// </summary>
	static FrameAnimation Faces(string name, SpriteRenderer renderer) {
		Sprite[] sprites = Enumerable.Range(0, 3).Select(i => new Sprite { name = name + i }).ToArray();
		return new FrameAnimation { victoryFaces = sprites, spriteRender = renderer };
	}

	static AudioSource Sound(GameObject g, string name) {
		AudioSource sound = g.AddComponent<AudioSource>();
		sound.name = name;
		return sound;
	}

	static GameObject Item(string name) {
		GameObject item = Host.Prefab(name);
		item.tag = "Stuff";
		item.AddComponent<Collider2D>();
		item.AddComponent<Rigidbody2D>().gravityScale = 0;
		if (name == "Pot") {
			PotStuff pot = item.AddComponent<PotStuff>();
			pot.fixedJoint = item.AddComponent<FixedJoint2D>();
			pot.fixedJoint.enabled = false;
		} else {
			item.AddComponent<BaseStuff>();
		}
		return item;
	}
}
