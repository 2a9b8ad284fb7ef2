using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's scene is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, in the scenes that the example builds, frame by frame as the example runs them.
/// </summary>
public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		Console.SetOut(output);
		Host.sceneBuilder = Play.Build;
		Host.Load("BonFire");
	}

	static void Frame(params KeyCode[] keys) {
		Host.Frame(Play.frameLength, keys);
	}

	static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Play.frameLength); ++i) {
			Frame();
		}
	}

	static T Get<T>(string name) {
		return Play.Find(name).GetComponent<T>();
	}

	static GameObject Drop(int prefab) {
		GameObject item = Object.Instantiate(Get<StuffsSpawner>("Spawner").stuffPrefabs[prefab], new Vector3(0, 3, 0), Quaternion.identity);
		Frame();
		return item;
	}

	internal static void Near(Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void TitleLoadsTheGameAndBack() {
		FieldInfo faceUpdates = typeof(GameController).GetField("onSystemUpdate", BindingFlags.NonPublic | BindingFlags.Static);
		Host.Load("Home");
		Frame(KeyCode.R);
		Assert.NotNull(Play.Find("GameController"));
		Assert.NotNull(faceUpdates.GetValue(null));
		Frame(KeyCode.R);
		Assert.NotNull(Play.Find("Title"));
		Assert.Null(faceUpdates.GetValue(null));
	}

	[Fact]
	public void CameraKeepsSixteenByNine() {
		Camera camera = Get<Camera>("Camera");
		Screen.width = 1600;
		Screen.height = 1800;
		Frame();
		Assert.Equal(new Rect(0, 0.25f, 1, 0.5f), camera.rect);
		Screen.width = 3200;
		Screen.height = 900;
		Assert.Equal(0.25f, camera.rect.y);
		Frame();
		Assert.Equal(new Rect(0.25f, 0, 0.5f, 1), camera.rect);
	}

	[Fact]
	public void KeysSwayThePlayers() {
		PlayerController left = Get<PlayerController>("LeftPlayer"), right = Get<PlayerController>("RightPlayer");
		Frame(KeyCode.D, KeyCode.LeftArrow);
		Assert.Equal(new Vector2(10, 0), left.rigBody.velocity);
		Assert.Equal(new Vector2(-10, 0), right.rigBody.velocity);
		Assert.Equal(500, left.hingeJoint2d.motor.motorSpeed);
		Assert.Equal(-500, right.hingeJoint2d.motor.motorSpeed);
		Frame(KeyCode.A, KeyCode.RightArrow);
		Assert.Equal(new Vector2(0, 0), left.rigBody.velocity);
		Assert.Equal(new Vector2(0, 0), right.rigBody.velocity);
		Assert.Equal(-500, left.hingeJoint2d.motor.motorSpeed);
		Assert.Equal(500, right.hingeJoint2d.motor.motorSpeed);
		Wait(0.26f);
		Assert.True(left.hingeJoint2d.useMotor && right.hingeJoint2d.useMotor);
		Wait(0.06f);
		Assert.False(left.hingeJoint2d.useMotor || right.hingeJoint2d.useMotor);
	}

	[Fact]
	public void SpawnerDropsItemsBesideItsGap() {
		Vector3 spawner = Play.Find("Spawner").transform.position;
		Get<StuffsSpawner>("Spawner").centerWidth = 2.8f;
		Func<GameObject[]> items = () => Host.scene.Where(g => g.name == "Stuff(Clone)" || g.name == "Pot(Clone)").ToArray();
		Func<int, float> until = count => {
			float seconds = 0;
			for (; items().Length < count; seconds += Play.frameLength) {
				Frame();
			}
			return seconds;
		};
		Assert.InRange(until(1), 0.5f, 1.54f);
		Vector3 position = items()[0].transform.position;
		Assert.InRange(Math.Abs(position.x - spawner.x), 1.4f, 1.5f);
		Assert.Equal(spawner.y, position.y);
		Assert.InRange(until(2), 2f, 4.04f);
	}

	[Fact]
	public void HeadsCatchFallingItemsOnce() {
		Head left = Get<Head>("LeftHead"), right = Get<Head>("RightHead");
		GameObject item = Drop(0), other = Drop(0);
		Wait(0.9f);
		Assert.Equal(0, item.GetComponent<Rigidbody2D>().gravityScale);
		Wait(0.2f);
		Assert.Equal(1, item.GetComponent<Rigidbody2D>().gravityScale);
		Host.Contact(item, left.gameObject);
		Assert.Same(item.GetComponent<BaseStuff>(), left.stuff);
		Assert.Same(item.GetComponent<Rigidbody2D>(), left.fixedJoint.connectedBody);
		Assert.True(left.fixedJoint.enabled && item.GetComponent<Collider2D>().isTrigger);
		Assert.Contains("Sound: LeftHead get", output.ToString());
		Host.Contact(other, left.gameObject);
		Assert.Same(item.GetComponent<BaseStuff>(), left.stuff);
		Frame(KeyCode.S);
		Assert.Null(left.stuff);
		Wait(0.6f);
		Host.Contact(item, right.gameObject);
		Assert.Null(right.stuff);
		Host.Contact(other, Play.Find("Ground"));
		Assert.True(other == null);
	}

	[Fact]
	public void KeysThrowTheHeldItem() {
		Head right = Get<Head>("RightHead");
		GameObject item = Drop(0);
		Frame(KeyCode.DownArrow);
		Assert.DoesNotContain("throw", output.ToString());
		Host.Contact(item, right.gameObject);
		Frame(KeyCode.S);
		Assert.Same(item.GetComponent<BaseStuff>(), right.stuff);
		Frame(KeyCode.DownArrow);
		Assert.Null(right.stuff);
		Assert.Null(right.fixedJoint.connectedBody);
		Assert.False(right.fixedJoint.enabled);
		Assert.Contains("Sound: RightHead throw", output.ToString());
		Wait(0.46f);
		Assert.True(item.GetComponent<Collider2D>().isTrigger);
		Wait(0.06f);
		Assert.False(item.GetComponent<Collider2D>().isTrigger);
	}

	[Fact]
	public void PotsSitOnThePlayerTheyTouch() {
		Transform left = Play.Find("LeftPlayer").transform;
		left.rotation = Quaternion.Euler(0, 0, 90);
		GameObject pot = Drop(1), other = Drop(1), third = Drop(1);
		Host.Contact(pot, Play.Find("LeftHead"));
		FixedJoint2D joint = pot.GetComponent<PotStuff>().fixedJoint;
		Assert.Same(pot.GetComponent<FixedJoint2D>(), joint);
		Assert.Same(left.GetComponent<Rigidbody2D>(), joint.connectedBody);
		Assert.True(joint.enabled && pot.GetComponent<Collider2D>().isTrigger);
		Near(new Vector3(-5, 0, 0), pot.transform.position);
		Host.Contact(other, Play.Find("RightPlayer"));
		Assert.Same(Get<Rigidbody2D>("RightPlayer"), other.GetComponent<PotStuff>().fixedJoint.connectedBody);
		Near(new Vector3(3, 2, 0), other.transform.position);
		Host.Contact(third, Play.Find("Ground"));
		Assert.True(third == null);
	}

	[Fact]
	public void FireBurnsItemsAndFlowers() {
		fire bonfire = Get<fire>("Fire");
		GameObject item = Drop(0);
		item.GetComponent<BaseStuff>().fuelCount = 5;
		Host.Contact(item, bonfire.gameObject);
		Assert.True(item == null);
		Assert.Equal(15, bonfire.fuel);
		Near(new Vector3(1.2f, 1.2f, 1), bonfire.transform.localScale);
		Assert.Contains("Sound: Fire", output.ToString());
		Frame(KeyCode.P);
		Near(new Vector3(1.4f, 1.4f, 1), bonfire.transform.localScale);
		Host.Contact(Play.Find("Flower"), bonfire.gameObject);
		Assert.Null(Play.Find("Flower"));
		Head head = Get<Head>("LeftHead");
		GameObject held = Drop(0), next = Drop(0);
		Host.Contact(held, head.gameObject);
		Host.Contact(held, bonfire.gameObject);
		Host.Contact(next, head.gameObject);
		Assert.Same(next.GetComponent<BaseStuff>(), head.stuff);
	}

	[Fact]
	public void HeadInTheFireLosesTheRound() {
		Frame();
		Host.Contact(Play.Find("LeftHead"), Play.Find("Fire"));
		Assert.NotNull(Play.Find("LeftFlames"));
		Assert.Null(Play.Find("RightFlames"));
		Assert.NotNull(Play.Find("ReturnText"));
		Assert.Contains("Dead" + Environment.NewLine + "Sound: GameController", output.ToString());
		Wait(0.6f);
		Assert.Equal("RightVictory1", Get<SpriteRenderer>("RightHead").sprite.name);
		Assert.Equal("LeftState1", Get<SpriteRenderer>("LeftHead").sprite.name);
	}

	[Fact]
	public void FacesCycleWhileTheRoundRuns() {
		SpriteRenderer face = Get<SpriteRenderer>("LeftHead");
		Assert.Equal("LeftState0", face.sprite.name);
		foreach (string name in new[] { "LeftState1", "LeftState2", "LeftState0" }) {
			Wait(0.6f);
			Assert.Equal(name, face.sprite.name);
		}
	}
}
