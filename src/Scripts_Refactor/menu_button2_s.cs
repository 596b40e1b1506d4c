/*
 * Shows a button in the top-left corner that loads the menu scene when a touch begins on it and
 * sends hide to the ad_controller object. Awake looks up the named objects before Start lays out
 * the button. Update resets the scale each frame and enlarges it only while a touch is inside the
 * button.
 */
using UnityEngine;

[System.Serializable]
public class menu_button2_s : MonoBehaviour
{
  public Texture2D image;
  [HideInInspector]
  public float touch_x, touch_y,
               width, height,
               mask_width, mask_height,
               x, y, mask_x, mask_y;
  private float scale;
  private start_s start_s;
  
  private GameObject ad_controller;
  
  public menu_button2_s()
  {
    scale = 1;
  }
 
  /// <summary>
  /// Awake runs before any Start, so the lookups are ready in time; an object named ad_controller
  /// must exist because Update sends to it.
  /// </summary>
  public virtual void Awake() {
    start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
     ad_controller = GameObject.Find("ad_controller");
  }

  public virtual void Start ()
  {
    
    // Integer division; on 1280x720 the button is 320 by 102 at the origin.
    width = Screen.width/4;
    height = Screen.height/7;
    
    x = 0;
    
    y = 0;
    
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

  public virtual void Update ()
  {
    
    
    float mouse_x = Input.mousePosition.x;
    float mouse_y =  Screen.height-Input.mousePosition.y; 
    int i = 0;
    
    // The scale is reset every frame, so the enlarged look lasts only while a touch stays inside.
    scale = 1;
    
    
    for(i=0;i<Input.touchCount;i++)
    {
     
      touch_x = Input.GetTouch(i).position.x;
      touch_y = Screen.height - Input.GetTouch(i).position.y;
      
      if ( (touch_x > mask_x) && (touch_x < (mask_x + mask_width)) && (touch_y > mask_y) && (touch_y < (mask_y + mask_height))) 
      {
        
          
          scale = 1.1f;
          
        // Only the frame in which a finger lands triggers the action; a held touch just keeps the
        // scale.
        if (Input.GetTouch(i).phase == TouchPhase.Began) {
          
          Application.LoadLevel("scene_menu");
          // hide is sent by method name, so any component on ad_controller with a method of that
          // name receives it.
          ad_controller.SendMessage("hide");
        }
      }
     
    }
    
  }
  
  public virtual void OnGUI ()
  {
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
