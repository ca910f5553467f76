/*
 * Runs an options panel. Start scales its GUITextures from an 800x1280 reference layout to the
 * current screen, and Update hit-tests each left click against the button rectangles. Sound
 * buttons set the global listener volume, control buttons store a choice in PlayerPrefs under
 * "Control", and Back swaps this panel for the menu group.
 */
using System;
using UnityEngine;

public class ControlandSound : MonoBehaviour 
{
	public GUITexture SoundON;
	public GUITexture SoundOFF;
	public GUITexture Tilt;
	public GUITexture Button;
	public GUITexture OptionsBG;
	public GUITexture Back;
	public static int Control;
	public GameObject op_Controls;
	public GameObject menugroup;
	
	public GUITexture bg2;
	
	public GUITexture [] allTextures;
	private float buildTexPageWidth = 800f;
	private float buildTexPageHeight = 1280f;
	
	/// <summary>
	/// Treats the given size as measured on the reference page and scales it to the screen, so a
	/// 162-wide texture on a 400-pixel-wide screen gets 400 * (162/800) = 81 pixels. The inset
	/// origin is reset to 0,0.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
    }
	
	void  Start () 
	{
		// GetInt returns 0 when the key is missing, so on first run this stores 0, the tilt value.
		PlayerPrefs.SetInt("Control",PlayerPrefs.GetInt("Control"));
		
		GuiTextureSizer(OptionsBG, 750f, 527f);
		GuiTextureSizer(SoundON, 162f, 63f);
		GuiTextureSizer(SoundOFF, 162f, 63f);
		GuiTextureSizer(Tilt, 162f, 63f);
		GuiTextureSizer(Button, 162f, 63f);
		GuiTextureSizer(Back, 162f, 63f);
	
		GuiTextureSizer (bg2, buildTexPageWidth, buildTexPageHeight);
		
		// Each child texture's current inset size is taken as its reference size and rescaled, so
		// a 200-wide inset becomes 100 wide on a 400-pixel screen.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
        for (int i = 0; i < allTextures.Length; i++)
        {
            GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width, allTextures[i].pixelInset.height);
        }

	}
	
	// Update is called once per frame
	void  Update () 
	{
		// Each rectangle is tested separately, not with else-if, so a click inside overlapping
		// rectangles runs every matching branch.
		if(Input.GetMouseButtonDown(0)) 
		{
			if(SoundON.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log(" SoundON");
				SoundController.Static.PlayClickSound();
				AudioListener.volume = 1f;
				// After a 0.1 second delay, the chosen button goes to full alpha and its partner
				// to 0.1, which marks the current choice.
				iTween.FadeTo(SoundOFF.gameObject, iTween.Hash("alpha", .1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
				iTween.FadeTo(SoundON.gameObject, iTween.Hash("alpha", 1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
			}
			
			if(SoundOFF.GetScreenRect().Contains(Input.mousePosition))
			{
				print("SoundOFF");
				AudioListener.volume = 0f;
				iTween.FadeTo(SoundON.gameObject, iTween.Hash("alpha", .1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
				iTween.FadeTo(SoundOFF.gameObject, iTween.Hash("alpha", 1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
			}
			
			if(Tilt.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log(" Tilt");
				SoundController.Static.PlayClickSound();
				// The stored value is 0 for tilt and 1 for the button scheme.
				PlayerPrefs.SetInt("Control",0);
				iTween.FadeTo(Button.gameObject, iTween.Hash("alpha", .1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
				iTween.FadeTo(Tilt.gameObject, iTween.Hash("alpha", 1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
			}
			
			if(Button.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log(" Button");
				SoundController.Static.PlayClickSound();
				PlayerPrefs.SetInt("Control",1);
				iTween.FadeTo(Tilt.gameObject, iTween.Hash("alpha", .1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
				iTween.FadeTo(Button.gameObject, iTween.Hash("alpha", 1, "time",0,"delay",.1, "easetype", iTween.EaseType.spring));
			}
			
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log(" Back");
				SoundController.Static.PlayClickSound();
				op_Controls.gameObject.SetActive (false);
				menugroup.gameObject.SetActive (true);
			}
		}
	}
}
