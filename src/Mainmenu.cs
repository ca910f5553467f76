/*
 * Scales the Play texture from the 800x1280 reference layout in Start. Each left click inside it
 * activates the car selection object, and nothing here deactivates it again.
 */
using System;
using UnityEngine;

public class Mainmenu : MonoBehaviour 
{
	public GUITexture Play;
	public GameObject CarSelection;
	private float buildTexPageWidth = 800f;
	private float buildTexPageHeight = 1280f;
	
   	void Start() 
    {
        GuiTextureSizer(Play, 198f, 125f);
    }
	
	void Update()
	{
		InputActions();
	}

	 void InputActions()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (Play.GetScreenRect().Contains(Input.mousePosition))
            {
                Debug.Log("play");
				CarSelection.gameObject.SetActive(true);
            }
        }
    }
	
	 /// <summary>
	 /// Multiplies the screen size by the ratio of the given size to the reference page size.
	 /// </summary>
	 void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth/buildTexPageWidth), Screen.height * (textureHeight/buildTexPageHeight));
    }
}
