/*
 * Moves one falling three-gem block each frame from flags that its buttons set. left and right
 * shift it a column when start_s.free allows, and change rotates its gems downward. Every 30
 * frames, or every frame while down is 1, it drops a row, or hands itself to start_s.land when it
 * is blocked.
 */
using UnityEngine;

[System.Serializable]
public class triple_block_s : MonoBehaviour
{
  public int left, right, down, change;
  
  // its column, the row of its top gem, and its gems from top to bottom
  public int column, row;
  public int[] gem;
  
  private int time;
  private start_s start_s;
  
  public triple_block_s()
  {
    column = 2;
  }
  
  public virtual void Awake() {
    start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
  }
  
  public virtual void Update ()
  {
    if (left == 1 && start_s.free(column - 1, row)) column--;
    if (right == 1 && start_s.free(column + 1, row)) column++;
    
    if (change == 1) {
      int bottom = gem[2];
      gem[2] = gem[1];
      gem[1] = gem[0];
      gem[0] = bottom;
      change = 0;
    }
    
    time++;
    if (time >= 30 || down == 1) {
      time = 0;
      if (start_s.free(column, row + 1)) row++;
      else start_s.land(this);
    }
  }
  
  public virtual void OnGUI ()
  {
    for (int i = 0; i < 3; i++) start_s.draw_gem(column, row + i, gem[i]);
  }
}
