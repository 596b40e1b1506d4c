// Stands in for the Unity player and the editor's scene files, which are not to be had: it sets the
// screen and the platform, builds each scene as its scene file would (every texture and clip a blank
// placeholder named after its script and field), and turns each line of standard input into frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class player
{
  public static void Main(string[] args)
  {
    start(args.Length > 0 ? args[0] : "Android");
    string line;
    while (!engine.quit && (line = Console.ReadLine()) != null) command(line);
  }

  public static void start(string platform)
  {
    engine.reset();
    ad_controller_s.shown = false;
    plugin_controller_s.connected = false;
    plugin_controller_s.scores.Clear();
    // Unity reports the real display size and does not let Screen.width or Screen.height be set;
    // here every run uses a fixed 480 by 800 screen.
    Screen.width = 480;
    Screen.height = 800;
    Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform);
    engine.scenes["scene_menu"] = () => new List<GameObject> {
      make("back_image", new back_image_s()),
      make("gui_eff", new gui_eff_s()),
      make("button_play", new button_play_s()),
      make("button_music", new button_music_s(), new AudioSource()),
      make("exit_button", new exit_button_s()),
      make("music_by", new music_by_s()),
      ad_controller()
    };
    engine.scenes["scene1"] = () => new List<GameObject> {
      make("start", new start_s { triple_block = make("triple_block", new triple_block_s()) }),
      make("gui_drawer", new gui_s(), new left_button_s(), new right_button_s(), new fall_button_s(), new rotate_button_s(), new menu_button2_s()),
      make("game_over", new menu_button_s { enabled = false }, new rateme_button_s { enabled = false }, new submit_button_s { enabled = false }),
      ad_controller(),
      make("plugin_controller", new plugin_controller_s()),
      make("camera")
    };
    engine.load("scene_menu");
  }

  public static void command(string line)
  {
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (word.Length > 0 ? word[0] : "")
    {
      case "tap": touch(word, 1); break;
      case "hold": touch(word, int.Parse(word[3])); break;
      case "click":
        Input.mousePosition = new Vector3(float.Parse(word[1]), Screen.height - float.Parse(word[2]));
        Input.mouse_held = Input.mouse_pressed = true;
        frames(1);
        Input.mouse_held = Input.mouse_pressed = false;
        frames(1);
        break;
      case "wait": frames(int.Parse(word[1])); break;
      case "screen": foreach (string drawn in engine.drawn) Console.WriteLine(drawn); break;
    }
  }

  static void touch(string[] word, int held)
  {
    Touch touch = new Touch { position = new Vector2(float.Parse(word[1]), Screen.height - float.Parse(word[2])) };
    for (int i = 0; i <= held; i++)
    {
      touch.phase = i == 0 ? TouchPhase.Began : i < held ? TouchPhase.Stationary : TouchPhase.Ended;
      Input.touches.Add(touch);
      frames(1);
      Input.touches.Clear();
    }
  }

  static void frames(int count)
  {
    for (int i = 0; i < count && !engine.quit; i++) engine.frame();
  }

  static GameObject ad_controller()
  {
    GameObject ad_controller = make("ad_controller", new ad_controller_s());
    ad_controller.tag = "ad_contr";
    return ad_controller;
  }

  static GameObject make(string name, params Component[] components)
  {
    GameObject made = new GameObject(name);
    foreach (Component c in components)
    {
      made.add(c);
      if (!(c is MonoBehaviour)) continue;
      foreach (FieldInfo f in c.GetType().GetFields())
      {
        string placeholder = c.GetType().Name + "." + f.Name;
        if ((f.FieldType == typeof(Texture2D) || f.FieldType == typeof(AudioClip)) && f.GetValue(c) == null)
        {
          UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
          art.name = placeholder;
          f.SetValue(c, art);
        }
        Texture2D[] images = f.GetValue(c) as Texture2D[];
        for (int i = 0; images != null && i < images.Length; i++)
          images[i] = new Texture2D { name = placeholder + "[" + i + "]" };
      }
    }
    return made;
  }
}
