/*
 * Pixelates the camera image by copying each rendered frame into a small temporary texture and
 * stretching it back to the screen, so each low-resolution pixel shows as a block.
 */
using UnityEngine;

namespace GalvaNix {
	[RequireComponent(typeof(Camera))]
	[AddComponentMenu("Image Effects/Custom/Retro Pixel")]
	[ExecuteInEditMode]
	public class RetroPixel : MonoBehaviour {
		public int horizontalResolution = 160;
		public int verticalResolution = 200;

		void Start () {
			if (!SystemInfo.supportsImageEffects) {
				enabled = false;
				return;
			}
		}

		public void OnRenderImage (RenderTexture src, RenderTexture dest) {
			// Clamping keeps each size from 1 to 2048, so a zero or negative inspector value never
			// reaches GetTemporary.
			horizontalResolution = Mathf.Clamp(horizontalResolution, 1, 2048);
			verticalResolution = Mathf.Clamp(verticalResolution, 1, 2048);
			RenderTexture renderTexture = RenderTexture.GetTemporary(horizontalResolution, verticalResolution);
			// Point filtering keeps the upscaled pixels as sharp blocks instead of blurring them
			// together.
			renderTexture.filterMode = FilterMode.Point;
			Graphics.Blit(src, renderTexture);
			
			Graphics.Blit(renderTexture, dest);
			RenderTexture.ReleaseTemporary(renderTexture);
		}
	}
}
