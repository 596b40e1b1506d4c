using UnityEngine;

[System.Serializable]
public class triple_block_s : MonoBehaviour
{
  public int left, right, down, change;
}
