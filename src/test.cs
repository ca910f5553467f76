/*
 * Scales a menu play button from an 800 by 1280 reference layout to the screen at start and slides
 * it in with iTween; each frame a left click inside its screen rectangle loads the Loading scene.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	public GUITexture Play_btn;
	public static int showedtimes;
	
	void Start () {
		GuiTextureSizer(Play_btn,212,122);
		MenuIn();
	}
	private void TitleTween(){
	}
	
	private  float GUIPageWidth = 800;private  float GUIPageHeight = 1280;
	
	

	
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Keeps the reference proportion: for example, 212/800 of a 1080-pixel-wide screen gives
		// 286.2 pixels.
		guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth/GUIPageWidth), Screen.height * (textureHeight/GUIPageHeight));
	}
	void Update () {
if (Input.GetMouseButtonDown(0)) {
	print ("ok");
	MovementControl(Input.mousePosition);
	print ("ok");
}

	
	}

	
void LoadOnPlay() {
	Application.LoadLevel("Loading");
}

void LoadOnSettings() {
	Application.LoadLevel("settingsnew");
}

void LoadOnStore() {
	Application.LoadLevel("Store");
}
	
	

	void MovementControl (Vector2 position)
	{


		if(Play_btn.GetScreenRect().Contains(position))
		{
			print ("play");
			LoadOnPlay();
		}
	}
	void MenuIn(){
		iTween.MoveTo(Play_btn.gameObject,iTween.Hash("y",0.08,"time",1,"delay",1.3,"easetype",iTween.EaseType.easeOutExpo));

	}
}
