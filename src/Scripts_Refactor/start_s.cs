using UnityEngine;

[System.Serializable]
public class start_s : MonoBehaviour
{
  public int score;
}
