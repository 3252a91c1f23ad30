// The helper that every test shares: a fresh scene with a main camera, blank art and input steps.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		MyAdsManager.HideBanner();
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = V(0, 0, -10);
		cam.AddComponent<Camera>();
	}

	protected static Vector3 V(float x, float y, float z = 0) { return new Vector3(x, y, z); }
	protected static Sprite Art(int height = 100) { return Sprite.Create(new Texture2D(100, height), new Rect(0, 0, 100, height), new Vector2(0.5f, 0.5f)); }
	protected static AudioClip Clip(float seconds) { return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false); }

	// An object at (x, y) with a blank 1x1 sprite and, when box is set, a BoxCollider2D.
	protected static GameObject Obj(string name, float x = 0, float y = 0, bool box = false, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = V(x, y);
		go.AddComponent<SpriteRenderer>().sprite = Art();
		if (box) go.AddComponent<BoxCollider2D>();
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}
	protected static GameObject Off(string name) { GameObject go = Obj(name); go.SetActive(false); return go; }
	protected static GameObject Prefab(string name) { return Host.MakePrefab(Obj(name)); }

	// Adds a component whose fields are set before its Awake, as a scene file does.
	protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		go.SetActive(active);
		return c;
	}

	protected static SpriteRenderer Sr(GameObject go) { return go.GetComponent<SpriteRenderer>(); }
	protected static void Run(float seconds) { Host.Run(seconds); }
	protected static int Count(string name) { return Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }
	protected static bool Heard(AudioClip clip) { return Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Any(a => a.clip == clip && a.isPlaying); }

	protected static void Click(GameObject go) { Host.Click(go.transform.position); }

	// Presses on the object, moves the mouse to a point and holds it there for two frames.
	protected static void DragTo(GameObject go, Vector3 to)
	{
		Host.MoveMouse(go.transform.position);
		Host.MouseDown();
		Host.Step();
		Host.MoveMouse(to);
		Host.Step();
		Host.Step();
	}
	protected static void Release() { Host.MouseUp(); Host.Step(); }

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + " but was " + actual);
	}
}
