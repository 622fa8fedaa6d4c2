using UnityEngine;
 
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase  {
	public Texture textureRamp;


	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// The ramp is reapplied every frame, so Inspector changes show in edit mode too.
		material.SetTexture("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}
