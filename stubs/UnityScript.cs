// Stands in for Unity's UnityScript runtime (UnityScript.Lang), which no registry serves:
// the one builtin the scripts call.
using System.Globalization;

namespace UnityScript.Lang
{
  public static class UnityBuiltins
  {
    public static float parseFloat(string value)
    {
      return float.Parse(value, CultureInfo.InvariantCulture);
    }
  }
}
