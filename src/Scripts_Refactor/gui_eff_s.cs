/*
 * Draws a texture in the middle of the screen that spins about its own centre, turning one degree
 * further each frame.
 */
using UnityEngine;

[System.Serializable]
public class gui_eff_s : MonoBehaviour {
  public Texture2D button_image;
  [HideInInspector]
  public float touch_x, touch_y,
               width, height,
               mask_width, mask_height,
               x, y, mask_x, mask_y;
  private float scale;
  private float test_x,test_y,
                 test_width,test_height;
  
  private int time;
  private int i;
  private float mouse_x,mouse_y;
  private int activate;
  private int angle;
   public gui_eff_s()
  {
    scale = 1;
  }
  
  public virtual void Start () {
    // Placement uses screen fractions; on 1280x720 the image is about 711.7 by 241.9 and starts
    // near (284.2, 290.9).
    x = Screen.width*0.2220001f;
    
    y = Screen.height*0.4040005f;
    
    
    width = Screen.width*0.5559999f;
    
    height = Screen.height*0.3360003f;
    
    mask_width = width;
    
    mask_height = height;
    
    mask_x = x;
    mask_y = y;
    if (mask_width != width) 
    {
      float free = mask_width - width;
      mask_x = mask_x - free/2;
    }
    
    if (mask_height != height) 
    {
      float free = mask_height - height;
      mask_y = mask_y - free/2;
    }
  }
  
  public virtual void Update () {
    // The step is counted per frame, so the spin speed follows the frame rate.
    angle++;
  }
  
  public virtual void OnGUI ()
  {
    
    // Depth 10 draws this behind GUI with a lower depth, such as the exit button at -1.
    GUI.depth = 10;
    GUIUtility.RotateAroundPivot (angle, new Vector2(x + width/2, y+height/2));
    GUI.DrawTexture( new Rect(x, y, width, height), button_image);
  }
  
  public virtual void press() {
    
  }
}
