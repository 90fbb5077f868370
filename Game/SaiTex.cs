/*
 * Each frame, sets this die's main and normal-map textures from the shigoro and pinzoro flags of
 * the SwitchMode on obj. The pinzoro set is applied last and so wins over the other two sets.
 */
using UnityEngine;

[System.Serializable]
public class SaiTex : MonoBehaviour
{
	public Transform obj;
	public Texture sai123;
	public Texture sai123N;
	public Texture sai456;
	public Texture sai456N;
	public Texture sai111;
	public Texture sai111N;
	public bool tes;
	public bool counter=true;
	public virtual void Update ()
	{
		SwitchMode sMode = obj.GetComponent<SwitchMode> ();
		if (sMode.shigoro == true) {
			// Each texture is compared first, so SetTexture is called only when the value actually
			// changes.
			if (this.renderer.material.GetTexture ("_MainTex") != sai456)
				this.renderer.material.SetTexture ("_MainTex", sai456);
			if (this.renderer.material.GetTexture ("_BumpMap") != sai456N)
				this.renderer.material.SetTexture ("_BumpMap", sai456N);
		} else {
			if (this.renderer.material.GetTexture ("_MainTex") != sai123)
				this.renderer.material.SetTexture ("_MainTex", sai123);
			if (this.renderer.material.GetTexture ("_BumpMap") != sai123N)
				this.renderer.material.SetTexture ("_BumpMap", sai123N);
		}
		// This block runs after the shigoro/default choice, so when pinzoro is true its textures
		// are the ones left in place.
		if (sMode.pinzoro == true) {
			if (this.renderer.material.GetTexture ("_MainTex") != sai111)
				this.renderer.material.SetTexture ("_MainTex", sai111);
			if (this.renderer.material.GetTexture ("_BumpMap") != sai111N)
				this.renderer.material.SetTexture ("_BumpMap", sai111N);
		}
	}
}
