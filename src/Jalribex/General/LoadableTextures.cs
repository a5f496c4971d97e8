/*
 * Abstracts a texture behind ILoadable's load and unload calls. PreloadedTexture wraps a texture
 * that already exists: loading and unloading do nothing, it always reports itself as loaded, and
 * it reports that it cannot be loaded.
 */
using Pelsara.Framework.ResourceAssets;
using Pelsara.Framework.ResourceAssets.Loading;
using UnityEngine;

namespace Pelsara.Jalribex.General
{
	public abstract class LoadableTexture : ILoadable
	{
		public abstract void Load();
		public abstract void Unload();

		public abstract bool IsLoaded { get; }
		public abstract bool CanBeLoaded { get; }
		public abstract Texture Texture { get; }
	}

	public class PreloadedTexture : LoadableTexture
	{
		private Texture texture;

		public PreloadedTexture( Texture texture )
		{
			this.texture = texture;
		}

		public override void Load()
		{}

		public override void Unload()
		{}

		public override bool IsLoaded { get { return true; } }
		public override bool CanBeLoaded { get { return false; } }
		public override Texture Texture { get { return texture; } }

		public override string ToString()
		{
			return "StaticTexture: " + texture.name;
		}
	}
}
