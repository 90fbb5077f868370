using UnityEngine;

[System.Serializable]
public class GUISizeScript : MonoBehaviour
{
	public GameObject[] oneGUI;
	public GameObject demeUI;
	
	public GUISizeScript()
	{
		// Exactly 20 slots. Update indexes all of them, so every slot must be assigned.
		this.oneGUI = new GameObject[20];
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
		int GUIW = Screen.width;
		int GUIH = Screen.height;
		int i = 0;
		for (i = 0; i < 20; i++)
		{
			// Each icon is a square 0.2 × width on a side, offset by half its size so it is
			// centred. On a 1000 px screen that is 200×200 at (-100,-100).
			float tar = -GUIW * 0.1f;
			Rect tar2 = oneGUI[i].guiTexture.pixelInset;
			float tar3 = tar2.x = tar;
			Rect tar4;
			oneGUI[i].guiTexture.pixelInset = tar4 = tar2;
			float tar5 = -GUIW * 0.1f;
			Rect tar6 = oneGUI[i].guiTexture.pixelInset;
			float tar7 = tar6.y = tar5;
			Rect tar8;
			oneGUI[i].guiTexture.pixelInset = tar8 = tar6;
			float tar9 = GUIW * 0.2f;
			Rect tar10 = oneGUI[i].guiTexture.pixelInset;
			float tar11 = tar10.width = tar9;
			Rect tar12;
			oneGUI[i].guiTexture.pixelInset = tar12 = tar10;
			float tar13 = GUIW * 0.2f;
			Rect tar14 = oneGUI[i].guiTexture.pixelInset;
			float tar15 = tar14.height = tar13;
			Rect tar16;
			oneGUI[i].guiTexture.pixelInset = tar16 = tar14;
		}
		// demeUI is 0.4 × width by 0.2 × width, centred the same way. On a 1000 px screen that is
		// 400×200 at (-200,-100).
		float tar17 = (-GUIW * 0.4f) * 0.5f;
		Rect tar18 = demeUI.guiTexture.pixelInset;
		float tar19 = tar18.x = tar17;
		Rect tar20;
		demeUI.guiTexture.pixelInset = tar20 = tar18;
		float tar21 = (-GUIW * 0.2f) * 0.5f;
		Rect tar22 = demeUI.guiTexture.pixelInset;
		float tar23 = tar22.y = tar21;
		Rect tar24;
		demeUI.guiTexture.pixelInset = tar24 = tar22;
		float tar25 = GUIW * 0.4f;
		Rect tar26 = demeUI.guiTexture.pixelInset;
		float tar27 = tar26.width = tar25;
		Rect tar28;
		demeUI.guiTexture.pixelInset = tar28 = tar26;
		float tar29 = GUIW * 0.2f;
		Rect tar30 = demeUI.guiTexture.pixelInset;
		float tar31 = tar30.height = tar29;
		Rect tar32;
		demeUI.guiTexture.pixelInset = tar32 = tar30;
	}
}
