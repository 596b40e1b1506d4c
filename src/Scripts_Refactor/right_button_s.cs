/*
 * Shows the move-right button, second from the left along the bottom, and drives the right flag of
 * the block script held in my_block_s. It uses the same stepping as the left button: one move on
 * the first held frame, then repeats from frame 11. press is a public field that is 1 while any
 * touch is inside the mask. Start also finds the camera object by name.
 */
using UnityEngine;

[System.Serializable]
public class right_button_s : MonoBehaviour
{
  public Texture2D image;
  private float scale;
  
  [HideInInspector]
  public float touch_x, touch_y,
               width, height,
               mask_width, mask_height,
               x, y, mask_x, mask_y;
  
  
  public GameObject my_block;
  
  public triple_block_s my_block_s;
  /// <summary>
  /// Consecutive frames held; public, so other code can read or reset it.
  /// </summary>
  public int stat_right;
  public int press;
  
  private GameObject my_camera;
  public right_button_s()
  {
    scale = 1;
  }
  
  public virtual void Start() {
     width = Screen.width/4;
     height = Screen.height/8;
    // x equals width, which puts it directly right of the left button. On 1280x720 it is 320 by 90
    // at (320, 630), and its mask starts at 310, overlapping the left button's mask, which ends at
    // 330. A touch in that strip drives both buttons.
    x = width;
    y = Screen.height - height;
    
     mask_width = width+20;
    
    mask_height = height+20;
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
    my_camera = GameObject.Find("camera");
  }

  public virtual void Update ()
  {
    float mouse_x = Input.mousePosition.x;
    float mouse_y =  Screen.height-Input.mousePosition.y; 
    int i = 0;
    press = 0;
    // Until another script assigns my_block_s, nothing runs, the scale included.
    if (my_block_s != null) {
    for(i=0;i<Input.touchCount;i++)
    {
      touch_x = Input.GetTouch(i).position.x;
      touch_y = Screen.height - Input.GetTouch(i).position.y;
      
      if ( (touch_x > mask_x) && (touch_x < (mask_x + mask_width)) && (touch_y > mask_y) && (touch_y < (mask_y + mask_height))) 
      {
        
          press = 1;
          scale = 1.1f;
          stat_right++;
          
          // Held for 12 frames, right reads 1, then 0 nine times, then 1, 1.
          if (stat_right == 1) my_block_s.right = 1;
          else my_block_s.right = 0;
          
          if (stat_right > 10) my_block_s.right = 1;
          
          if (Input.GetTouch(i).phase == TouchPhase.Canceled) {
          stat_right = 0;
          my_block_s.right = 0;
          }
        
      }  
    }
    // With no touch inside, the flag is cleared so the block stops moving right.
    if (press == 0) {
      scale = 1;
      stat_right = 0;
      my_block_s.right = 0;
    }
    }
  }
  
  public virtual void OnGUI ()
  {
    GUI.color = new Color( 1, 1, 1, 0.8f);
    GUIUtility.ScaleAroundPivot (new Vector2( scale, scale), new Vector2(x + width/2, y+height/2));
    GUI.DrawTexture( new Rect(x, y, width, height), image);
  }
  
   public virtual void pause() {
    enabled = false;
  }
  
  public virtual void play() {
    enabled = true;
  }
}
