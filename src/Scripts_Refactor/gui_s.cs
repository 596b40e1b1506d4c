/*
 * Draws a translucent border around a vertical column of three gem textures at the left edge. Each
 * gem is picked from gem_image by index1 to index3, which new_index fills with random values.
 */
using UnityEngine;

[System.Serializable]
public class gui_s : MonoBehaviour {
  public Texture2D[] gem_image;
  
  private float x,y,size;
  private float border_size_w,border_size_h;
  private float border_x,border_y;
   public int index1,index2,index3;
  public Texture2D border;
  
   public gui_s() {
    gem_image = new Texture2D[6];
  }
  
  public virtual void Start () {
    
    x = 15;
    
    
    // Integer division: on an 800-high screen size is 50 and y is 325. The border is 80 wide and
    // 195 high and starts at (0, 292.5), so it stays centred across the column.
    size = Screen.height/16;
    
    y = Screen.height*0.5f-(size*1.5f);
    
    border_size_w = size*1.6f;
    border_size_h = size*3.9f;
    border_x = x-(((size*1.6f)-size)/2);
    border_y = y-(((size*4.3f)-(size*3))/2);
  }
  
  public virtual void Update () {
  
  }
  public virtual void OnGUI() {
    GUI.color = new Color( 1, 1, 1, 0.8f);
    GUI.DrawTexture(new Rect(border_x,border_y,border_size_w,border_size_h),border);
    
    GUI.color = new Color( 1, 1, 1, 1f);
    GUI.DrawTexture(new Rect(x,y,size,size),gem_image[index1]);
    GUI.DrawTexture(new Rect(x,y + size,size,size),gem_image[index2]);
    GUI.DrawTexture(new Rect(x,y + size*2,size,size),gem_image[index3]);
      
  }
  
  public virtual void new_index() {
    // Random.value times 6 is rounded up and then lowered by one, so 0.4 gives ceil(2.4) = 3 and
    // index 2.
    index1 = (int)(Mathf.Ceil(Random.value*6) - 1);
    index2 = (int)(Mathf.Ceil(Random.value*6) - 1);
    index3 = (int)(Mathf.Ceil(Random.value*6) - 1);
  }
  
  public virtual void Main() {
    new_index();
  }
}
