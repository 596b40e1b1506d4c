/*
 * Shows a centered submit button. When a touch begins on it, it sends the current score from the
 * "start" object's start_s to the plugin controller and opens the leaderboard. It then shows a
 * leaderboard caption beside the button. The score source is resolved in Awake and the controllers
 * in Start.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class submit_button_s : MonoBehaviour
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

	private float scale = 1;
	private start_s start_s ;
	public Texture2D leaderboard_text ;
	private float leaderboard_alpha ;
	private GameObject plugin_controller ;
	private GameObject ad_controller ;

	public virtual void  Awake (){
		// This lookup is done in Awake so the reference is set before any Update reads its score.
		this.start_s = GameObject.Find("start").GetComponent("start_s") as start_s;
  
	}

	public virtual void  Start (){
		ad_controller = GameObject.Find("ad_controller");
		plugin_controller = GameObject.Find("plugin_controller");

		// On 1280x720 this gives width 512, height 180, x 384 (centered horizontally) and y 324.
		width = Screen.width / 2.5f;
		height = Screen.height / 4 ;
		x =  (Screen.width - width) / 2 ;
		y = Screen.height * .45f;
		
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

		// The component removes its own object when more than one object carries the "ad_contr"
		// tag.
		if( (GameObject.FindGameObjectsWithTag("ad_contr")).Length > 1 )
			Destroy( gameObject );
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
						// The messages go out in this order: connect, submit the score, then show
						// the leaderboard.
						plugin_controller.SendMessage("plugin_connect");
						plugin_controller.SendMessage("submit", this.start_s.score);
						plugin_controller.SendMessage("show_leaderboard");
						// This works as a flag: once it is 1, the caption stays visible.
						leaderboard_alpha = 1;
					}
					
					

				

		}
	}
	
	public virtual void  OnGUI (){
		GUI.color = new Color(1,1,1,1);
		
		// Drawing is always at 90% around the center, so the image is slightly smaller than the
		// unscaled hit rect.
		GUIUtility.ScaleAroundPivot( new Vector2(.9f,.9f),new Vector2( (x + (width/2)) , (y + (height/2)) ));
		
		GUI.DrawTexture(new Rect(x,y,width,height), image);
		if( leaderboard_alpha == 1 )
			GUI.DrawTexture(new Rect( x + (width * .95f) , y + (height*.4f), width * .8f, height/4 ), leaderboard_text );

	}
	
	public virtual void  pause (){
		enabled = false;
	}
	
	public virtual void  play (){
		enabled = true;
	
	}
}
