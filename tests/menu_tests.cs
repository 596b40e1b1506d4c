/*
 * Runs the player's menu scene through command lines with standard output captured. It checks what
 * the first frame draws, when the play button loads scene1, the music setting kept in PlayerPrefs,
 * and the exit and in-game menu buttons. run restarts the player each time, so every test begins
 * from a fresh menu with empty prefs. printed stays set so that game_tests can read the same
 * output after calling run. Parallel runs are turned off because all tests share the engine's
 * static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class menu_tests
{
  public static StringWriter printed;

  // Starts the player and runs its commands, as lines of its input would; returns what it printed.
  public static string run(string platform, params string[] commands)
  {
    // Output is redirected before the player starts, so the scene load it prints is captured too.
    Console.SetOut(printed = new StringWriter());
    player.start(platform);
    foreach (string command in commands) player.command(command);
    return printed.ToString();
  }

  [Fact]
  public void menu_is_drawn()
  {
    run("Android", "wait 1");
    Assert.Equal(new[] {
      "back_image_s.back_image 0 0 480 800",
      "gui_eff_s.button_image 106.56 323.2 266.88 268.8 turn 1",
      "button_play_s.button_image 105.6 417.6 280.32 296",
      "button_music_s.image_on 0 676.92 111.63 123.08",
      "exit_button_s.button_image 360.96 673.6 117.12 129.6",
      "\"Music: Jordan Sample\" 0 0 480 800" }, engine.drawn);
  }

  [Fact]
  public void play_tap_shows_the_ad_draws_loading_and_loads_scene1()
  {
    run("Android", "wait 5");
    Input.touches.Add(new Touch { position = new Vector2(240, 240), phase = TouchPhase.Began });
    // Only one frame runs with the touch. The scene load happens at the end of that frame, after
    // OnGUI, so drawn still holds the loading screen drawn by the menu.
    engine.frame();
    Assert.Contains("button_play_s.loading_back 0 0 480 800", engine.drawn);
    Assert.EndsWith("ad shown\nloaded scene1\n", printed.ToString());
    Assert.NotNull(GameObject.Find("gui_drawer"));
  }

  [Theory]
  [InlineData("WindowsPlayer", true)]
  [InlineData("Android", false)]
  public void play_click_loads_scene1_on_windows_only(string platform, bool loads)
  {
    string output = run(platform, "wait 5", "click 240 560");
    Assert.Equal(loads, output.Contains("ad shown\nloaded scene1\n"));
  }

  [Fact]
  public void play_waits_five_frames_and_ignores_taps_beside_it()
  {
    string output = run("Android", "wait 3", "tap 240 560", "tap 240 300");
    Assert.DoesNotContain("scene1", output);
  }

  [Fact]
  public void music_is_saved_toggled_and_honoured_on_the_next_menu()
  {
    string output = run("Android", "wait 11");
    Assert.Equal("loaded scene_menu\nnone\nplay button_music_s.mus1\n", output);
    Assert.Equal("1", PlayerPrefs.GetString("music"));
    player.command("tap 55 740");
    Assert.Equal("0", PlayerPrefs.GetString("music"));
    Assert.Contains("button_music_s.image_off 0 676.92 111.63 123.08 scale 1.1", engine.drawn);
    player.command("tap 55 740");
    player.command("tap 55 740");
    Assert.EndsWith("stop button_music_s.mus1\nplay button_music_s.mus1\nstop button_music_s.mus1\n", printed.ToString());
    player.command("tap 240 560");
    // The play button enters scene1 and the game's menu button returns. The new menu reads the
    // saved 0 and stays silent until the tap turns music on.
    player.command("tap 60 57");
    player.command("wait 11");
    player.command("tap 55 740");
    Assert.EndsWith("loaded scene_menu\nplay button_music_s.mus1\n", printed.ToString());
    Assert.Equal("1", PlayerPrefs.GetString("music"));
  }

  [Theory]
  [InlineData("Android", "tap 420 740")]
  [InlineData("WindowsPlayer", "click 420 740")]
  public void exit_quits_and_the_player_ends(string platform, string press)
  {
    Console.SetOut(printed = new StringWriter());
    // Main checks quit before reading each line, so the screen line is never run and quit is the
    // last thing printed.
    Console.SetIn(new StringReader("wait 5\n" + press + "\nscreen\n"));
    player.Main(new[] { platform });
    Assert.EndsWith("quit\n", printed.ToString());
  }

  [Fact]
  public void game_menu_button_loads_the_menu_and_hides_the_ad()
  {
    string output = run("Android", "wait 5", "tap 240 560", "tap 60 57");
    Assert.Contains("ad shown\nloaded scene1\nad hidden\nloaded scene_menu\n", output);
  }
}
