/*
 * Passes each rendered camera image through a material's shader, in edit mode as well.
 */
using UnityEngine;


[ExecuteInEditMode]
public class PostEffect : MonoBehaviour
{

	public Material effect;

	void OnRenderImage( RenderTexture source , RenderTexture destination )
	{
		Graphics.Blit(source,destination,effect);
	}
}
