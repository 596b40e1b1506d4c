/*
 * Draws a quit button near the lower right of the screen and quits the application when it is
 * tapped or clicked. Start sizes and places the button as fractions of the screen. Update waits
 * five frames before it reads any input. After that it hit-tests touches against the mask
 * rectangle and, on the Windows player or editor, tests the mouse against the drawn rectangle.
 * OnGUI draws the texture scaled around its centre by whatever scale Update last set.
 */
using UnityEngine;

[System.Serializable]
public class exit_button_s : MonoBehaviour
{
  public Texture2D button_image;
  [HideInInspector]
  public float touch_x, touch_y,
               width, height,
               mask_width, mask_height,
               x, y, mask_x, mask_y;
  private float scale;
  private float test_x,test_y,
                 test_width,test_height;
  
  /// <summary>
  /// Frame counter that keeps input handling off until the fifth Update; it stops at 5, so every
  /// later frame handles input.
  /// </summary>
  private int time;
  private int i;
  private float mouse_x,mouse_y;
  private int activate;
  
  public exit_button_s()
  {
    scale = 1;
  }

  public virtual void Start ()
  {
   
    // Position and size are screen fractions, so on a 1280x720 screen x is about 962.6, y about
    // 606.2 and width about 312.3.
    x = Screen.width*0.7519974f;
    
    y = Screen.height*0.8419963f;
    
    
    width = Screen.width*0.2440001f;
    
    height = Screen.height*0.162f;
    
    mask_width = width;
    
    mask_height = height;
    
    // The mask is the touch hit area, and here it matches the drawn rectangle.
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

  public virtual void Update ()
  {
    if(time<5)
    time++;
    
    if(time==5)
    {
      mouse_x = Input.mousePosition.x;
      mouse_y =  Screen.height-Input.mousePosition.y;
      
      // activate latches to 1 at the first touch that begins anywhere and is never cleared, so
      // touches are ignored until then.
      if(Input.touchCount>0)if(Input.GetTouch(0).phase == TouchPhase.Began)activate = 1;
      
      if(activate==1)
      {
        for(i=0;i<Input.touchCount;i++)
        {
        touch_x = Input.GetTouch(i).position.x;
        // Touch positions have their origin at the bottom left while GUI rectangles use the top
        // left, so y is flipped against Screen.height.
        touch_y = Screen.height - Input.GetTouch(i).position.y;
        
        if ( (touch_x > mask_x) && (touch_x < (mask_x + mask_width)) && (touch_y > mask_y) && (touch_y < (mask_y + mask_height))) 
        {
    
          
          scale = 1.1f;
       print("pressed");
         // Only the frame in which the finger lands quits; a held touch just keeps the enlarged
         // scale.
         if (Input.GetTouch(i).phase == TouchPhase.Began)
           press();
          
          
          
        }
      }
       }
if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
 {
      // Hovering gives scale 1.05, holding the left button gives 1.1, and the frame in which the
      // button goes down calls press.
      if ( (Screen.height - Input.mousePosition.y > y) &&  
           (Screen.height - Input.mousePosition.y < (y + height)) &&
          (Input.mousePosition.x > x) && 
           (Input.mousePosition.x < (x + width)) )
      {
        scale = 1.05f;
        if (Input.GetMouseButton( 0 )) 
        {
          scale = 1.1f;
        }
        
        if (Input.GetMouseButtonDown(0))
        {
          press();
        }
      }
      else 
      {
        scale = 1;
        }
        }
        }
  }

  public virtual void OnGUI ()
  {
    
   
    // A lower GUI.depth draws on top, so this button sits above GUI drawn at a higher depth, such
    // as the spinning effect at depth 10.
    GUI.depth = -1;
    GUIUtility.ScaleAroundPivot (new Vector2( scale, scale), new Vector2(x + width/2, y+height/2));
    GUI.DrawTexture( new Rect(x, y, width, height), button_image);
  }
  
  public virtual  void press()
  {
    
    Application.Quit();
  }
}
