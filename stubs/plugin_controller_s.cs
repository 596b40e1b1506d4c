// Stands in for the sign-in and leaderboard service (the "plugin_controller" object): not rebuilt.
// It keeps, for the run, the scores submitted after plugin_connect, and prints them best first.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class plugin_controller_s : MonoBehaviour
{
  public static bool connected;
  public static List<int> scores = new List<int>();

  public virtual void plugin_connect() {
    connected = true;
  }

  public virtual void submit(int score) {
    if (connected) scores.Add(score);
  }

  public virtual void show_leaderboard() {
    scores.Sort();
    scores.Reverse();
    print("leaderboard: " + string.Join(" ", scores));
  }
}
