/*
 * Template touch button that hit-tests every touch against a mask rectangle each frame. It sets
 * its scale to 1.1 while a touch is inside. The handler for a touch that begins there is empty,
 * and the image is drawn in a zero-size rect at the origin.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class touch_button_script : MonoBehaviour
{
	public Texture2D image;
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
		
	public virtual void  Start (){
		width = 0;
		height = 0;
		x = 0;
		y = 0;

		// The mask is 100 units larger than the zero-size drawn rect, and the adjustments below
		// center it. That gives adjust = 100 and mask_x = mask_y = -50, so the mask spans -50 to
		// 50 around the top-left corner.
		mask_width = width + 100;
		mask_height = height + 100;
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
		float mx = Input.mousePosition.x ;
		float my = Screen.height - Input.mousePosition.y ;
		
		int i;
		
		scale = 1;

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
						
						
						// do something interesting here when button is pressed
						if( Input.GetTouch(i).phase == TouchPhase.Began )
						{
						}
						
			}
	}
	
	public virtual void  OnGUI (){
		GUI.DrawTexture(new Rect(x,y,width,height), image);
	}
	
	/// <summary>
	/// Disabling the component stops Update and OnGUI, so the button is neither tested nor drawn.
	/// </summary>
	public virtual void  pause (){
		enabled = false;
	}
	
	public virtual void  play (){
		enabled = true;
	
	}
}
