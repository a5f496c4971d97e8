/*
 * Writes a float, driven by animation, into a named property on the materials of the listed
 * renderers every frame, including in edit mode.
 */
using UnityEngine;

namespace Pelsara.Jalribex.GraphicsScripts
{
	[ExecuteInEditMode]
	public class AnimateMaterialProperty : MonoBehaviour
	{
		[SerializeField]
		[Range(0,1)]
		[Tooltip( "This property is animated by an animation" )]
		float floatValue;
		
		[SerializeField]
		private string materialPropertyName;
		[SerializeField]
		private Renderer[] renderers;
		
		[SerializeField]
		private bool useSharedMaterial = true;
	
		private void Update()
		{
			if( renderers == null )
				return;
			
			// Outside play mode, only the shared-material path runs. Reading Renderer.materials
			// creates per-renderer material copies, which this avoids while editing.
			if( !Application.isPlaying && !useSharedMaterial )
				return;
			
			for( int i = 0; i < renderers.Length; i++ )
			{
				if( renderers[ i ] == null )
					continue;
				
				// Shared materials are assets, so this changes every renderer that uses them, not
				// just the ones listed.
				if( useSharedMaterial )
				{
					for( int j = 0; j < renderers[ i ].sharedMaterials.Length; j++ )
					{
						renderers[ i ].sharedMaterials[ j ].SetFloat( materialPropertyName, floatValue );
					}
					continue;
				}
				
				for( int j = 0; j < renderers[ i ].sharedMaterials.Length; j++ )
				{
					renderers[ i ].materials[ j ].SetFloat( materialPropertyName, floatValue );
				}
			}
		}
	}
}
