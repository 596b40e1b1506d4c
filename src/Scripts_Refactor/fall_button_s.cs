/*
 * Shows a button above the bottom-right corner that tells the falling block to drop fast while a
 * finger is on it. Each Update clears press. For every touch inside the enlarged mask it sets
 * press to 1 and sets the found block's down flag to 1. On the first frame with no such touch it
 * resets the scale and sets down back to 0. The public press field is read by rotate_button_s to
 * block rotation during a fall.
 */
using UnityEngine;

[System.Serializable]
public class fall_button_s : MonoBehaviour
{
  public Texture2D image;
  [HideInInspector]
  public float touch_x, touch_y,
               width, height,
               mask_width, mask_height,
               x, y, mask_x, mask_y;
  private float scale;
  private right_button_s right_button_s;
  
  private GameObject my_block;
  private triple_block_s my_block_s;
  
/// <summary>
/// 1 while any touch is inside the mask this frame, otherwise 0.
/// </summary>
public int press;
  public fall_button_s()
  {
    scale = 1;
  }

  public virtual void Start ()
  {
    
    // Screen.width and Screen.height are ints, so these divide as integers; on an 800-high screen
    // height is 100, y is 550 and the mask spans 530 to 670 vertically.
    width = Screen.width/4;
    height = Screen.height/8;
    
    x = width*3;
    
    y = Screen.height - height*2.5f;
    
    // The mask is 40 px larger than the image and is centred on it by the adjustment below, so it
    // reaches 20 px past each side.
    mask_width = width+40;
    
    mask_height = height+40;
    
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
    
    
    right_button_s = GameObject.Find("gui_drawer").GetComponent("right_button_s") as right_button_s;
  }

  public virtual void Update () {
    
   float mouse_x = Input.mousePosition.x;
    float mouse_y =  Screen.height-Input.mousePosition.y; 
    
    int i=0;
    press = 0;
    
    
    for(i=0;i<Input.touchCount;i++)
    {
      touch_x = Input.GetTouch(i).position.x;
      touch_y = Screen.height - Input.GetTouch(i).position.y;
      
      if ( (touch_x > mask_x) && (touch_x < (mask_x + mask_width)) && (touch_y > mask_y) && (touch_y < (mask_y + mask_height))) 
        {
        press = 1;
          scale = 1.1f;
          
          // The block is looked up by its clone name on every touching frame; when none exists,
          // the touch only changes the scale.
          my_block = GameObject.Find("triple_block(Clone)");
          
          if(my_block != null) {
          my_block_s = my_block.GetComponent("triple_block_s") as triple_block_s;
          my_block_s.down = 1; 
          }
        }

    }
    
    // scale equals 1.1 only when the previous frame was pressed, so this branch runs once per
    // release and not on every idle frame.
    if (press == 0 && scale==1.1f) {
            scale = 1;
            my_block = GameObject.Find("triple_block(Clone)");
            if(my_block != null) {
          my_block_s = my_block.GetComponent("triple_block_s") as triple_block_s;
          my_block_s.down = 0; 
          }
      }
   
  }
  
  /// <summary>
  /// Disabling the component stops both Update and OnGUI, which hides the button.
  /// </summary>
  public virtual void pause() {
    enabled = false;
  }
  
  public virtual void play() {
    enabled = true;
  }
  
  public virtual void OnGUI ()
  {
    
    GUI.color = new Color( 1, 1, 1, 0.8f);
    GUIUtility.ScaleAroundPivot (new Vector2( scale, scale), new Vector2(x + width/2, y+height/2));
    GUI.DrawTexture( new Rect(x, y, width, height), image);
  }
}
