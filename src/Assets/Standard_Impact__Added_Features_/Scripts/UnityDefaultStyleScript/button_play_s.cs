/*
 * Draws a large start button. When it is touched or clicked, it shows the ad, loads "scene1" and
 * covers the screen with a loading image. Update does nothing for its first four frames. From the
 * fifth frame on, it tells the ad controller to hide every frame until loading starts and
 * hit-tests touches once any touch has begun. On the Windows player or editor, it also handles
 * mouse hover, hold and click.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class button_play_s : MonoBehaviour
{
	public Texture2D button_image;
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;	
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;

	float scale = 1;
	float test_x;
	float test_y;
	float test_width;
	float test_height;
	int time;
	
	int i;
	float mouse_x;
	float mouse_y;
	/// <summary>
	/// Becomes 1 at the first touch that begins and is never cleared, so touch hit-testing stays on
	/// from then on.
	/// </summary>
	int activate;
	
	int loading;
	public Texture2D loading_back;
	public Texture2D loading_text;
	
	GameObject ad_controller;
	
	int hide_rel;
	
	public virtual void  Start (){
		ad_controller = GameObject.Find("ad_controller");
		
		// The button rect is set as fractions of the screen; on 1280x720 it is about x 281.6, y
		// 375.8, width 747.5, height 266.4.
		x = Screen.width * .2200001f;
		y = Screen.height * .5220004f;
		width = Screen.width * .5839996f;
		height = Screen.height * .3700004f;
		
		mask_width = width;
		mask_height = height;
		mask_x = x;
		mask_y = y;
		
		if( mask_width != width ){
			float adjust = mask_width - width ;
			mask_x -= (adjust / 2) ;
		}
		
		if( mask_height != height ){
			float adjust = mask_height - height ;
			mask_y -= (adjust / 2) ;
		}
	}
	
	public virtual void  Update (){
		if( time < 5 )
			time ++ ;
		
		if( time == 5 )
		{
			if( loading == 0 ) 
				ad_controller.SendMessage("hide");
			
			mouse_x = Input.mousePosition.x ;
			mouse_y = Screen.height - Input.mousePosition.y ;
			
			if( Input.touchCount > 0 )
				if( Input.GetTouch(0).phase == TouchPhase.Began)
					activate = 1;
					
			if( activate == 1 ){
				for( i = 0; i < Input.touchCount; i++ )
					{
							// test locations
							touch_x = Input.GetTouch(i).position.x ;
							touch_y = Screen.height - Input.GetTouch(i).position.y ;
							
							if( touch_x <= mask_x ){ continue; }
							if( touch_x >= mask_x + mask_width ){ continue; }
							
							if( touch_y <= mask_y ){ continue; }
							if( touch_y >= mask_y + mask_height ){ continue; }
								
								scale = 1.1f;
								print("pressed");
								// do something interesting here when button is pressed
								if( Input.GetTouch(i).phase == TouchPhase.Began ) {press();}
					}
			}
            if( Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor )
            {
							// Mouse y is flipped to GUI coordinates. Inside the rect, hovering
							// gives scale 1.05 and holding the button gives 1.1. The early return
							// keeps scale from being reset below.
							if( (Screen.height - Input.mousePosition.y) > y ) 
							if( (Screen.height - Input.mousePosition.y) < y + height )
							if( Input.mousePosition.x > x )
							if( Input.mousePosition.x < x + width ){
								scale = 1.05f ;
								if( Input.GetMouseButton(0) )
										scale = 1.1f ;
								if( Input.GetMouseButtonDown(0) ){ press() ; }
								return ;
							} 
								
								scale = 1 ;
            }
		}
	}
		
	
	public virtual void  OnGUI (){
		GUI.depth = 0;
		
		// enlarge on touch
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale),new Vector2((x + (width/2)) , (y + (height/2))));
		
		GUI.DrawTexture(new Rect(x,y,width,height), button_image);
		
		
		if( loading == 1 )
		{
			GUI.depth = -10;
			// Resetting the matrix undoes the button's scaling so the loading screen covers the
			// screen exactly; depth -10 puts it above the other buttons.
			GUI.matrix = Matrix4x4.identity;
			GUI.DrawTexture( new Rect(0,0,Screen.width,Screen.height), loading_back);
			GUI.DrawTexture( new Rect(Screen.width * .18f,Screen.height * .76f,Screen.width * .7f,Screen.height * .07f), loading_text );
		}
		
	}
	
	public virtual void  press (){
				// Setting loading also stops the per-frame hide messages sent from Update.
				ad_controller.SendMessage("show");
				Application.LoadLevel("scene1");
				loading = 1;
	}
}
