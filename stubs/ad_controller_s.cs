// Stands in for the ad banner service (the "ad_controller" object): not rebuilt. One banner for the
// whole run, as a real banner outlives scenes; it prints a line when it is shown or hidden.
using UnityEngine;

[System.Serializable]
public class ad_controller_s : MonoBehaviour
{
  public static bool shown;

  public virtual void show() {
    if (!shown) print("ad shown");
    shown = true;
  }

  public virtual void hide() {
    if (shown) print("ad hidden");
    shown = false;
  }
}
