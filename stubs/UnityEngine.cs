// Stand-in for the Unity engine. Nothing is drawn: GUI keeps each frame's controls and rectangles.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
	public static Vector2 zero;
	public float x, y;
	public Vector2(float x, float y){ this.x = x; this.y = y; }
}

public struct Vector3 {
	public static Vector3 zero;
	public float x, y;
	/// <summary>
	/// z is dropped here, while Unity's Vector3 keeps it.
	/// </summary>
	public Vector3(float x, float y, float z){ this.x = x; this.y = y; }
}

public struct Quaternion {
	public static Quaternion identity;
}

// Scale only.
public struct Matrix4x4 {
	public float m00, m11;
	public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4 { m00 = scale.x, m11 = scale.y };
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
	public override string ToString() => $"({x}, {y}, {width}, {height})";
}

public static class Screen {
	public static int width, height;
}

public static class Debug {
	public static void Log(object message) => System.Console.Error.WriteLine(message);
}

public class MonoBehaviour {
	public GameObject gameObject;
}

public class GUITexture : MonoBehaviour {
	public Rect pixelInset;
}

public class GameObject {
	public static List<GameObject> scene = new();
	List<MonoBehaviour> components = new();
	public bool activeSelf = true;
	public GameObject gameObject => this;

	public GameObject(){ scene.Add(this); }

	public T AddComponent<T>() where T : MonoBehaviour, new() {
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : MonoBehaviour => (T)components.Find(c => c is T);

	public void SetActive(bool value){ activeSelf = value; }

	// Unity's SendMessage, to every active object's private callbacks.
	public static void SendMessageToAll(string methodName){
		foreach(GameObject o in scene.ToArray())
			if(o.activeSelf)
				foreach(MonoBehaviour c in o.components)
					c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
	}
}

public static class GUI {
	public static Matrix4x4 matrix;
	public static List<string> shown = new();
	static Vector2? click;
	static Vector2 origin;
	internal static float row;

	public static void Frame(Vector2? press){
		shown.Clear();
		click = press;
		row = 0;
	}

	public static bool Button(Rect position, string text) => Show("Button", text, position);

	// The first button hit uses the click up.
	internal static bool Show(string kind, string text, Rect r){
		r = new Rect((origin.x + r.x) * matrix.m00, (origin.y + r.y) * matrix.m11, r.width * matrix.m00, r.height * matrix.m11);
		shown.Add(kind + " " + text + " " + r);
		bool pressed = kind == "Button" && click is Vector2 p && p.x >= r.x && p.y >= r.y && p.x < r.x + r.width && p.y < r.y + r.height;
		if(pressed) click = null;
		return pressed;
	}

	public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect){
		origin = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
		row = 0;
		// Returns the position unchanged, while Unity's version returns it moved by the user's
		// scrolling.
		return scrollPosition;
	}

	public static void EndScrollView(){
		origin = Vector2.zero;
	}
}

// Rows 20 high, one control a row.
public static class GUILayout {
	public static void Label(string text) => Next("Label", text);
	public static bool Button(string text) => Next("Button", text);
	/// <summary>
	/// No gap is added here, unlike Unity.
	/// </summary>
	public static void Space(float pixels){}
	public static void BeginHorizontal(){}
	public static void EndHorizontal(){}

	static bool Next(string kind, string text){
		GUI.row += 20;
		return GUI.Show(kind, text, new Rect(0, GUI.row - 20, 100, 20));
	}
}

public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory here, while Unity's PlayerPrefs keeps them between sessions.
	/// </summary>
	static Dictionary<string, int> ints = new();
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void SetInt(string key, int value){ ints[key] = value; }
}

public struct Touch {
	public Vector2 position;
}

public static class Input {
	public static List<Touch> touches = new();
	public static int touchCount => touches.Count;
	public static Touch GetTouch(int index) => touches[index];
}

public static class Application {
	public static string loadedLevelName = "";
	/// <summary>
	/// Sets the name at once without loading anything, while Unity loads the scene over later
	/// frames.
	/// </summary>
	public static void LoadLevelAsync(string levelName){ loadedLevelName = levelName; }
}
