/*
 * Every frame, resizes 20 GUITexture insets to squares one fifth of the screen width, and the
 * demeUI inset to 0.4 by 0.2 of it, each centred on its anchor.
 */
using UnityEngine;

[System.Serializable]
public class GUISizeScript : MonoBehaviour
{
	public GameObject[] oneGUI;
	public GameObject demeUI;
	
	public GUISizeScript()
	{
		this.oneGUI = new GameObject[20];
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
		int GUIW = Screen.width;
		int GUIH = Screen.height;
		for (int i = 0; i < 20; i++)
		{
			Rect inset = oneGUI[i].guiTexture.pixelInset;
			// Height also comes from width: on a 1000-pixel-wide screen each square is 200 by 200,
			// offset by -100.
			inset.x = -GUIW * 0.1f;
			inset.y = -GUIW * 0.1f;
			inset.width = GUIW * 0.2f;
			inset.height = GUIW * 0.2f;
			oneGUI[i].guiTexture.pixelInset = inset;
		}
		Rect demeInset = demeUI.guiTexture.pixelInset;
		demeInset.x = (-GUIW * 0.4f) * 0.5f;
		demeInset.y = (-GUIW * 0.2f) * 0.5f;
		demeInset.width = GUIW * 0.4f;
		demeInset.height = GUIW * 0.2f;
		demeUI.guiTexture.pixelInset = demeInset;
	}
}
