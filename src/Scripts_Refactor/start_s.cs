/*
 * Keeps the grid of landed gems and runs each turn of the game. Start lays out the field from the
 * screen height and spawns the first falling block. Each block takes its three gems from gui_s's
 * preview indices, and then new_index moves the preview on. A block calls land when it can fall no
 * further, and land copies its gems into the grid, destroys it, clears lines through vanish and
 * only then spawns the next block. A block can spawn only while the top three cells of column 2
 * are empty; otherwise gui_drawer is paused and game_over is told to play.
 */
using UnityEngine;

[System.Serializable]
public class start_s : MonoBehaviour
{
  public GameObject triple_block;
  public GUIStyle score_font;
  public int score;
  
  // 6 columns by 12 rows, row 0 at the top: -1 for an empty cell, else a gem, 0 to 5
  public int[,] field;
  
  private float size, field_x, field_y;
  private GameObject gui_drawer;
  private gui_s gui_s;
  private left_button_s left_button_s;
  private right_button_s right_button_s;
  
  public start_s()
  {
    field = new int[6, 12];
    for (int c = 0; c < 6; c++)
      for (int r = 0; r < 12; r++)
        field[c, r] = -1;
  }
  
  public virtual void Start ()
  {
    // With an 800-pixel-high screen, size is 800/16 = 50 (integer division), field_x is (480 -
    // 300)/2 = 90 to centre six cells, and field_y is 100, leaving room above the grid for the
    // score.
    size = Screen.height/16;
    field_x = (Screen.width - size*6)/2;
    field_y = size*2;
    
    gui_drawer = GameObject.Find("gui_drawer");
    gui_s = gui_drawer.GetComponent("gui_s") as gui_s;
    left_button_s = gui_drawer.GetComponent("left_button_s") as left_button_s;
    right_button_s = gui_drawer.GetComponent("right_button_s") as right_button_s;
    new_block();
  }
  
  public virtual void new_block ()
  {
    if (!free(2, 0)) {
      gui_drawer.SendMessage("pause");
      GameObject.Find("game_over").SendMessage("play");
      return;
    }
    GameObject my_block = Instantiate(triple_block) as GameObject;
    triple_block_s my_block_s = my_block.GetComponent("triple_block_s") as triple_block_s;
    my_block_s.gem = new int[] {gui_s.index1, gui_s.index2, gui_s.index3};
    gui_s.new_index();
    left_button_s.my_block_s = my_block_s;
    right_button_s.my_block_s = my_block_s;
  }
  
  // -2 outside the field
  public virtual int cell (int column, int row)
  {
    if (column < 0 || column >= 6 || row < 0 || row >= 12) return -2;
    return field[column, row];
  }
  
  public virtual bool free (int column, int row)
  {
    // Cells outside the grid read as -2, so walls and the floor make free false; a block whose top
    // gem is at row 10 cannot move to row 11.
    return cell(column, row) == -1 && cell(column, row+1) == -1 && cell(column, row+2) == -1;
  }
  
  public virtual void land (triple_block_s my_block_s)
  {
    for (int i = 0; i < 3; i++)
      field[my_block_s.column, my_block_s.row + i] = my_block_s.gem[i];
    Destroy(my_block_s.gameObject);
    vanish();
    new_block();
  }
  
  // lines of three or more equal gems: across, down and both diagonals
  public virtual void vanish ()
  {
    int[] dx = {1, 0, 1, 1};
    int[] dy = {0, 1, 1, -1};
    int found = 1;
    // Passes repeat while the last one cleared a gem, because gems that fall can form new lines;
    // each vanished gem adds one to score, once even if it lies on two lines.
    while (found > 0) {
      bool[,] line = new bool[6, 12];
      found = 0;
      for (int c = 0; c < 6; c++)
        for (int r = 0; r < 12; r++)
          for (int d = 0; d < 4; d++) {
            int n = 1;
            while (field[c, r] >= 0 && cell(c + dx[d]*n, r + dy[d]*n) == field[c, r]) n++;
            if (n >= 3)
              for (int i = 0; i < n; i++) line[c + dx[d]*i, r + dy[d]*i] = true;
          }
      for (int c = 0; c < 6; c++) {
        int bottom = 11;
        for (int r = 11; r >= 0; r--) {
          if (line[c, r]) found++;
          else if (field[c, r] >= 0) field[c, bottom--] = field[c, r];
        }
        for (int r = bottom; r >= 0; r--) field[c, r] = -1;
      }
      score += found;
    }
  }
  
  public virtual void OnGUI ()
  {
    for (int c = 0; c < 6; c++)
      for (int r = 0; r < 12; r++)
        if (field[c, r] >= 0) draw_gem(c, r, field[c, r]);
    GUI.Label(new Rect(field_x, size, size*6, size), "" + score, score_font);
  }
  
  public virtual void draw_gem (int column, int row, int gem)
  {
    GUI.DrawTexture(new Rect(field_x + column*size, field_y + row*size, size, size), gui_s.gem_image[gem]);
  }
}
