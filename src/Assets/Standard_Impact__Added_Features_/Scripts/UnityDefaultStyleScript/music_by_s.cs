using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class music_by_s : MonoBehaviour
{
	public GUIStyle current_font;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		
	}
	
	public virtual void  OnGUI (){
		// Depth -1 draws this label in front of depth-0 GUI such as the play button.
		GUI.depth = -1;
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height),"Music: Jordan Sample", current_font );
	}
}
