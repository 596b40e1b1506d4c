/*
 * Shows a music on/off button in the bottom-left corner and keeps its state in the "music"
 * PlayerPrefs string, where "1" is on and "0" is off. Start sizes the button and restores the
 * saved state, playing the clip only when it is on. Update toggles the state and the attached
 * AudioSource when a touch begins inside the button. OnGUI draws the on or off image.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class button_music_s : MonoBehaviour
{
	public Texture2D image_on;
	public Texture2D image_off;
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
	public float mask_x ;
	[HideInInspector]
	public float mask_y ;
	
	float scale;
	/// <summary>
	/// 1 means music on and 0 means off; it mirrors the stored "music" preference.
	/// </summary>
	int value;
	int step;
	
	public AudioClip mus1;
	
	public button_music_s (){
		scale = 1;
		value = 1;
	}
	
	public virtual void  Start (){
		// On a 1280x720 screen this gives width ≈ 297.7, height ≈ 110.8 and y ≈ 609.2, so the
		// button sits flush with the bottom edge.
		width = Screen.width / 4.3f;
		height = Screen.height / 6.5f;
		
		x = 0;
		y = Screen.height - height;
		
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
		
		
		// On first run nothing is stored, so music defaults to on and that choice is saved.
		if( PlayerPrefs.GetString("music") == string.Empty )
		{
			print("none");
			PlayerPrefs.SetString("music", "1");
			value = 1;
		} else {
			value = (int)UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
		}
		
		audio.clip = mus1;
		if( UnityBuiltins.parseFloat( PlayerPrefs.GetString("music") ) == 1 )
		{
			audio.Play();
		}
		
		
	}
	
	public virtual void  Update (){
		// Touches are ignored until more than ten frames have passed.
		step++;
		if( step > 10 )
		{
			float mx = Input.mousePosition.x ;
			float my = Screen.height - Input.mousePosition.y ;
			
			int i;
			
			scale = 1;
			
			for( i = 0; i < Input.touchCount; i++ )
			{
					// test locations
					touch_x = Input.GetTouch(i).position.x ;
					// Touch positions count from the bottom of the screen and GUI positions from
					// the top, so y is flipped before it is compared with the mask.
					touch_y = Screen.height - Input.GetTouch(i).position.y ;
					
					if( touch_x <= mask_x ){ continue; }
					if( touch_x >= mask_x + mask_width ){ continue; }
					
					if( touch_y <= mask_y ){ continue; }
					if( touch_y >= mask_y + mask_height ){ continue; }
						
						
						
							scale = 1.1f;
						
						
						// do something interesting here when button is pressed
						if( Input.GetTouch(i).phase == TouchPhase.Began )
						{
							if( value == 0 )
							{
								value = 1;
								PlayerPrefs.SetString("music", "1");
								audio.Play();
							} else {
								value = 0;
								PlayerPrefs.SetString("music", "0");
								audio.Stop();
							}
						}

			}
		}
	}
	
	public virtual void  OnGUI (){
		GUI.depth = -1;
	
		// Scaling about the button's center makes the 1.1 touch scale grow it in place.
		GUIUtility.ScaleAroundPivot(new Vector2(scale , scale),new Vector2((x + (width/2)) , (y + (height/2))));
	
		if( value == 1 ){
			GUI.DrawTexture(new Rect(x,y,width,height), image_on );
		} else {
   		    GUI.DrawTexture(new Rect(x,y,width,height), image_off );
		}
	}
	
	/// <summary>
	/// Disabling the component stops both Update and OnGUI, so the button is hidden and ignores
	/// touches.
	/// </summary>
	public virtual void  pause (){
		enabled = false;
	}
	
	public virtual void  play (){
		enabled = true;
	
	}
}
