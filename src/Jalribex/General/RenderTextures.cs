/*
 * Creates and destroys render textures while keeping a running count and a rough memory estimate,
 * logging both on every change.
 */
using UnityEngine;

namespace Pelsara.Jalribex.General
{
	public static class RenderTextures
	{
		private static int renderTextureCount = 0;
		private static int renderTextureMemoryUsed = 0;

		public static RenderTexture Obtain( int width, int height, int depth = 16 )
		{
			var result = new RenderTexture( width, height, depth );
			
			// Assumes 4 bytes of colour per pixel plus depth/8 bytes of depth. A 512x512 texture
			// with depth 16 therefore adds 512*512*6 = 1,572,864 bytes, which logs as 1 MB after
			// integer division.
			renderTextureMemoryUsed += width * height * ( 4 + depth / 8 );
			renderTextureCount++;
			
			LogStatus();

			return result;
		}

		public static void Release( RenderTexture renderTexture )
		{
			// Uses the texture's own size and depth, so the subtraction matches what Obtain added
			// for the same texture.
			renderTextureMemoryUsed -= renderTexture.width * renderTexture.height * ( 4 + renderTexture.depth / 8 );
			renderTextureCount--;

			renderTexture.Release();
			Object.Destroy( renderTexture );
			
			LogStatus();
		}

		public static void SafeRelease( this RenderTexture renderTexture )
		{
			Release( renderTexture );
		}
		
		private static void LogStatus()
		{
			Debug.Log( "Render texture count = " + renderTextureCount + " Memory used: " + renderTextureMemoryUsed / 1024 / 1024 + " MB" );
		}
	}
}
