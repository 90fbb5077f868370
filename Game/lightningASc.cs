/*
 * Keeps this object above pos and, while aniOn, steps its material's main texture through three
 * frames.
 */
using UnityEngine;

[System.Serializable]
public class lightningASc : MonoBehaviour {
public bool diceChase = true;
public Texture2D tex00;
public Texture2D tex01;
public Texture2D tex02;
public bool aniOn;
public Transform pos;
	// Update is called once per frame
	void Update () {
		if(diceChase == true){
				Vector3 chasePos = transform.position;
				chasePos.x = pos.transform.position.x;
				// Offset 8.3 - 2.32 = 5.98 units above pos.
				chasePos.y = pos.transform.position.y + 8.3f - 2.32f;
				chasePos.z = pos.transform.position.z;
				transform.position = chasePos;
			}

		if(aniOn == true){
			lightningAni();
			}
		
	}
	

	
	public void lightningAni(){
		// One step per Update: tex00 to tex01 to tex02 and back; any other current texture is left
		// as is.
		Texture timing = renderer.material.GetTexture("_MainTex");
		if(timing == tex00){
			renderer.material.SetTexture("_MainTex",tex01);
			}else if(timing == tex01){
				renderer.material.SetTexture("_MainTex",tex02);
				}else if(timing == tex02){
				renderer.material.SetTexture("_MainTex",tex00);
				}
		
		}
	
}
