// Stands in for the Unity engine (UnityEngine): a plain stand-in, not a rebuild, with the members
// the game's scripts call, run as Unity runs them, and `engine`, the frame loop the player drives.
// It prints what a person would see or hear, and records what each frame draws.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
  public static class engine
  {
    public static Dictionary<string, Func<List<GameObject>>> scenes = new Dictionary<string, Func<List<GameObject>>>();
    public static List<GameObject> objects = new List<GameObject>();
    public static List<string> drawn = new List<string>();
    public static string level;
    public static bool quit;

    public static void reset()
    {
      PlayerPrefs.prefs.Clear();
      Input.touches.Clear();
      Input.mouse_held = Input.mouse_pressed = false;
      drawn.Clear();
      level = null;
      quit = false;
    }

    public static void load(string name)
    {
      objects = scenes[name]();
      Console.WriteLine("loaded " + name);
      foreach (GameObject o in objects.ToArray()) awake(o);
    }

    public static void awake(GameObject o)
    {
      foreach (Component c in o.components)
      {
        call(c, "Awake", null);
        call(c, "Main", null);
      }
    }

    public static void frame()
    {
      List<MonoBehaviour> live = new List<MonoBehaviour>();
      foreach (GameObject o in objects)
        foreach (Component c in o.components)
          if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
      foreach (MonoBehaviour b in live)
        if (b.enabled && !b.gameObject.destroyed && !b.started)
        {
          b.started = true;
          call(b, "Start", null);
        }
      foreach (MonoBehaviour b in live)
        if (b.enabled && !b.gameObject.destroyed && b.started) call(b, "Update", null);
      drawn.Clear();
      // Unity may call OnGUI several times a frame, once per GUI event; here it runs once, after
      // every Update, so drawn holds a single pass.
      foreach (MonoBehaviour b in live)
        if (b.enabled && !b.gameObject.destroyed && b.started)
        {
          GUI.matrix = Matrix4x4.identity;
          call(b, "OnGUI", null);
        }
      objects.RemoveAll(o => o.destroyed);
      if (level != null)
      {
        string name = level;
        level = null;
        load(name);
      }
    }

    public static void call(Component c, string method, object[] args)
    {
      // Only public methods are found here, whereas Unity also calls private Start, Update or
      // OnGUI methods.
      MethodInfo m = c.GetType().GetMethod(method);
      if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public static void draw(string what, Rect r)
    {
      string line = string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##} {3:0.##} {4:0.##}", what, r.x, r.y, r.width, r.height);
      if (GUI.matrix.scale != 1) line += string.Format(CultureInfo.InvariantCulture, " scale {0:0.##}", GUI.matrix.scale);
      if (GUI.matrix.turn != 0) line += string.Format(CultureInfo.InvariantCulture, " turn {0:0.##}", GUI.matrix.turn);
      drawn.Add(line);
    }
  }

  public class Object
  {
    public string name;

    // a prefab's copy, named as Unity names it, in the loaded scene, awake
    public static Object Instantiate(Object original)
    {
      GameObject clone = new GameObject(original.name + "(Clone)");
      foreach (Component c in ((GameObject)original).components) clone.add((Component)c.MemberwiseClone());
      engine.objects.Add(clone);
      engine.awake(clone);
      return clone;
    }

    /// <summary>
    /// Unity's Destroy also takes a component or an asset and removes it after the current Update
    /// loop; here only a GameObject is accepted, and it is flagged at once, so Find and later calls
    /// in the same frame skip it.
    /// </summary>
    public static void Destroy(Object obj)
    {
      ((GameObject)obj).destroyed = true;
    }
  }

  public class GameObject : Object
  {
    public string tag = "Untagged";
    public List<Component> components = new List<Component>();
    public bool destroyed;

    public GameObject(string name)
    {
      this.name = name;
    }

    public GameObject add(Component c)
    {
      c.gameObject = this;
      components.Add(c);
      return this;
    }

    public static GameObject Find(string name)
    {
      return engine.objects.Find(o => o.name == name && !o.destroyed);
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
      return engine.objects.FindAll(o => o.tag == tag && !o.destroyed).ToArray();
    }

    public Component GetComponent(string type)
    {
      return components.Find(c => c.GetType().Name == type);
    }

    public void SendMessage(string methodName)
    {
      SendMessage(methodName, null);
    }

    /// <summary>
    /// By default Unity reports an error when no component has the method; here a missing receiver
    /// is silently ignored.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
      foreach (Component c in components.ToArray())
        engine.call(c, methodName, value == null ? null : new object[] { value });
    }
  }

  public class Component : Object
  {
    public GameObject gameObject;

    public AudioSource audio
    {
      get { return gameObject.GetComponent("AudioSource") as AudioSource; }
    }
  }

  public class Behaviour : Component
  {
    public bool enabled = true;
  }

  public class MonoBehaviour : Behaviour
  {
    public bool started;

    public static void print(object message)
    {
      Console.WriteLine(message);
    }
  }

  public class Texture2D : Object { }

  public class AudioClip : Object { }

  public class GUIStyle { }

  public class AudioSource : Behaviour
  {
    public AudioClip clip;

    public void Play()
    {
      Console.WriteLine("play " + clip.name);
    }

    public void Stop()
    {
      Console.WriteLine("stop " + clip.name);
    }
  }

  [AttributeUsage(AttributeTargets.Field)]
  public class HideInInspector : Attribute { }

  public static class Screen
  {
    public static int width, height;
  }

  public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

  public struct Touch
  {
    public Vector2 position;
    public TouchPhase phase;
  }

  public static class Input
  {
    public static List<Touch> touches = new List<Touch>();
    public static bool mouse_held, mouse_pressed;
    public static Vector3 mousePosition;

    public static int touchCount
    {
      get { return touches.Count; }
    }

    public static Touch GetTouch(int index)
    {
      return touches[index];
    }

    /// <summary>
    /// The button number is ignored: any button reads as the one mouse state that the player sets.
    /// </summary>
    public static bool GetMouseButton(int button)
    {
      return mouse_held;
    }

    public static bool GetMouseButtonDown(int button)
    {
      return mouse_pressed;
    }
  }

  public static class GUI
  {
    public static Color color;
    public static int depth;
    public static Matrix4x4 matrix;

    public static void DrawTexture(Rect position, Texture2D image)
    {
      engine.draw(image.name, position);
    }

    public static void Label(Rect position, string text, GUIStyle style)
    {
      engine.draw("\"" + text + "\"", position);
    }
  }

  public static class GUIUtility
  {
    /// <summary>
    /// Only scale.x is kept, and the pivot is ignored here and in RotateAroundPivot; Unity builds
    /// the full matrix around the pivot.
    /// </summary>
    public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
    {
      GUI.matrix.scale *= scale.x;
    }

    public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
    {
      GUI.matrix.turn += angle;
    }
  }

  // Only the scale and turn that GUIUtility sets, which is all that is recorded of a drawing.
  public struct Matrix4x4
  {
    public float scale, turn;

    public static Matrix4x4 identity
    {
      get { return new Matrix4x4 { scale = 1 }; }
    }
  }

  public struct Rect
  {
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height)
    {
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
    }
  }

  public struct Vector2
  {
    public float x, y;

    public Vector2(float x, float y)
    {
      this.x = x;
      this.y = y;
    }
  }

  public struct Vector3
  {
    public float x, y;

    public Vector3(float x, float y)
    {
      this.x = x;
      this.y = y;
    }
  }

  public struct Color
  {
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }
  }

  public static class PlayerPrefs
  {
    public static Dictionary<string, string> prefs = new Dictionary<string, string>();

    public static string GetString(string key)
    {
      string value;
      return prefs.TryGetValue(key, out value) ? value : "";
    }

    public static void SetString(string key, string value)
    {
      prefs[key] = value;
    }
  }

  public enum RuntimePlatform { Android, WindowsPlayer, WindowsEditor }

  public static class Application
  {
    public static RuntimePlatform platform;

    public static void LoadLevel(string name)
    {
      engine.level = name;
    }

    public static void OpenURL(string url)
    {
      Console.WriteLine("open " + url);
    }

    public static void Quit()
    {
      Console.WriteLine("quit");
      engine.quit = true;
    }
  }

  public static class Random
  {
    private static System.Random random = new System.Random();

    // (0, 1]: 1 less a number in [0, 1)
    public static float value
    {
      get { return (float)(1 - random.NextDouble()); }
    }
  }

  public static class Mathf
  {
    public static float Ceil(float f)
    {
      return (float)Math.Ceiling(f);
    }
  }
}
