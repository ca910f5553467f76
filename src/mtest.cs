/*
 * Runs a main menu drawn with GUI textures: at start it scales each texture from an 800x1280
 * layout to the current screen, then each frame, while the menu group is active, tests a left
 * click against every button's screen rectangle. Clicks switch to car selection or options, open a
 * web page, or show and answer an exit prompt, and each of these plays the shared click sound.
 */
using UnityEngine;
public class mtest : MonoBehaviour {
	public  GUITexture Playbtn;
	public GUITexture MoreGames;
	public GUITexture Optionsbtn;
	public GUITexture Exitbtn;
	public GameObject CarSelection;
	public GameObject menugroup;
	public  GameObject OptionsGroup; 	   
	public GameObject exitgroup;
	public 	GUITexture BG;
	public GUITexture exit;
	public GUITexture yes;
	public GUITexture no;
	public GUITexture[] allTextures;
	private float buildTexPageWidth = 800.0f;
	private float buildTexPageHeight = 1280.0f;
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		// Scales a size given in 800x1280 layout pixels to screen pixels; for example, 199 wide on
		// a 1080-wide screen gives 1080*199/800 = 268.65.
		guitextureName.pixelInset = new Rect(0f,0f,Screen.width * (textureWidth / buildTexPageWidth),Screen.height * (textureHeight / buildTexPageHeight));	
	}
	// Use this for initialization
	void Awake()
	{
		// Keeps the device screen from sleeping while this menu exists.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void Start () {
		GuiTextureSizer(Playbtn,199 , 125);
		GuiTextureSizer(MoreGames,199 , 125);
		GuiTextureSizer(Optionsbtn,199 , 125);
		GuiTextureSizer(Exitbtn,199 , 125);
		GuiTextureSizer(BG,buildTexPageWidth , buildTexPageHeight);
		GuiTextureSizer(exit,buildTexPageWidth , buildTexPageHeight);
		GuiTextureSizer(yes,162 , 63);
		GuiTextureSizer(no,162 , 63);
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		for(int i=0;i<allTextures.Length;i++)
		{
			GuiTextureSizer(allTextures[i],allTextures[i].pixelInset.width,allTextures[i].pixelInset.height);
		}
	}
	// Update is called once per frame
	void Update () {
		// The checks are separate ifs rather than else-ifs, so one click triggers every button
		// whose rectangle contains the pointer.
		if (menugroup.activeInHierarchy&&Input.GetMouseButtonDown(0)) {
			if (Playbtn.GetScreenRect().Contains (Input.mousePosition)) {
				Debug.Log (" play");
				CarSelection.gameObject.SetActive (true);
				menugroup.gameObject.SetActive (false);
				BG.guiTexture.enabled=false;
				SoundController.Static.PlayClickSound();
			}
			if (MoreGames.GetScreenRect().Contains (Input.mousePosition)) {
				print ("moreGames");
				Application.OpenURL ("www.google.com");
				SoundController.Static.PlayClickSound();
			}
			if (Optionsbtn.GetScreenRect().Contains (Input.mousePosition)) {
				Debug.Log (" OPtions");
				OptionsGroup.gameObject.SetActive (true);
				menugroup.gameObject.SetActive (false);
				SoundController.Static.PlayClickSound();
			}
			if (Exitbtn.GetScreenRect().Contains (Input.mousePosition)) {
				Debug.Log (" Exitbtn");
				SoundController.Static.PlayClickSound();
				exitgroup.gameObject.SetActive (true);	
			}
			if(yes.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log(" yes");
				// Quitting requires the exit prompt to be active, because the rectangle test alone
				// does not check that.
				if(exitgroup.activeInHierarchy)
				{
				SoundController.Static.PlayClickSound();
					Application.Quit();
				}
				
			}
			if(no.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log(" no");
				SoundController.Static.PlayClickSound();
				exitgroup.gameObject.SetActive(false);
				
			}
			
		}
	}
}
