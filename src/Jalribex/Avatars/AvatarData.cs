using System;
using System.Globalization;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Jalribex.Avatars.Loading;
using Pelsara.Jalribex.Avatars.PartCategories;
using Pelsara.Jalribex.Avatars.Parts;
using Pelsara.Jalribex.Sheets;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Pelsara.Jalribex.Avatars
{
	/// <summary>
	/// What an avatar is made of: one part with its colours per part category, in the order of
	/// AvatarPartCategory.Values. Loading builds the avatar model (an AvatarObject) that the static
	/// and animated textures render.
	/// </summary>
	[Serializable]
	public class AvatarData : ILoadable
	{
		private const float DEFAULT_TEXTURE_SIZE = 256f;

		[SerializeField]
		private AvatarPartData[] parts = new AvatarPartData[0];

		[NonSerialized]
		private Vector2 textureDimensions;
		[NonSerialized]
		private AvatarObject avatarObject;
		[NonSerialized]
		private AvatarStaticTexture staticTexture;
		[NonSerialized]
		private AvatarAnimatedTexture animatedTexture;

		public AvatarData()
		{ }

		public AvatarData( AvatarPartData[] parts )
		{
			this.parts = parts;
		}

		public AvatarPartData[] Parts { get { return parts; } }

		public AvatarObject AvatarObject { get { return avatarObject; } }

		/// <summary>
		/// The default size until SetTextureDimensions, also for data read back from a save.
		/// </summary>
		public Vector2 TextureDimensions
		{
			get { return textureDimensions.x > 0f ? textureDimensions : new Vector2( DEFAULT_TEXTURE_SIZE, DEFAULT_TEXTURE_SIZE ); }
		}

		public AvatarStaticTexture StaticTexture
		{
			get { return staticTexture ?? ( staticTexture = new AvatarStaticTexture( this ) ); }
		}

		public AvatarAnimatedTexture AnimatedTexture
		{
			get { return animatedTexture ?? ( animatedTexture = new AvatarAnimatedTexture( this ) ); }
		}

		public bool IsLoaded { get { return avatarObject != null; } }

		/// <summary>
		/// Size of the textures rendered from now on (the local player's avatar is shown larger).
		/// </summary>
		public void SetTextureDimensions( Vector2 dimensions )
		{
			textureDimensions = dimensions;
		}

		/// <summary>
		/// The part of the given category, or null when the category is unknown.
		/// </summary>
		public AvatarPartData GetPartFromCategory( AvatarPartCategory category )
		{
			int index = AvatarPartCategory.Values.IndexOf( category );
			return index >= 0 && index < parts.Length ? parts[ index ] : null;
		}

		public void Load()
		{
			if( IsLoaded )
			{
				return;
			}
			avatarObject = AvatarObjects.Instance.CreateInstance();
			avatarObject.Initialize( this );
		}

		public void Unload()
		{
			if( staticTexture != null )
			{
				staticTexture.Unload();
			}
			if( animatedTexture != null )
			{
				animatedTexture.Unload();
			}
			if( avatarObject != null )
			{
				avatarObject.Release();
				Object.Destroy( avatarObject.gameObject );
				avatarObject = null;
			}
		}

		/// <summary>
		/// A random part of the gender and a random colour setting for every category.
		/// </summary>
		public static AvatarData GenerateRandom( Gender gender )
		{
			var categories = AvatarPartCategory.Values;
			var data = new AvatarData( new AvatarPartData[ categories.Count ] );
			for( int i = 0; i < categories.Count; i++ )
			{
				data.parts[ i ] = AvatarPartData.GenerateRandom( gender, categories[ i ] );
				if( categories[ i ].Colors.Count > 0 )
				{
					data.parts[ i ].SetColorSetting( categories[ i ].Colors.Colors.Random().Clone() );
				}
				else
				{
					data.parts[ i ].SetColorSetting( new AvatarPartColorSetting() );
				}
			}
			return data;
		}

		/// <summary>
		/// The avatar a sheet record describes: per category the part named in its column and the four
		/// colours (hex RRGGBB) of its colour columns. Null when the record names no body.
		/// </summary>
		public static AvatarData ParseRecord( AvatarRecord record )
		{
			if( record == null || string.IsNullOrEmpty( record.Body ) )
			{
				return null;
			}

			var categories = AvatarPartCategory.Values;
			var data = new AvatarData( new AvatarPartData[ categories.Count ] );
			for( int i = 0; i < categories.Count; i++ )
			{
				string[] columns = GetRecordColumns( record, categories[ i ].Name );
				AvatarPart part = null;
				if( columns != null && !string.IsNullOrEmpty( columns[ 0 ] ) && categories[ i ].Parts != null )
				{
					for( int p = 0; p < categories[ i ].Parts.Count; p++ )
					{
						if( categories[ i ].Parts[ p ].Name == columns[ 0 ] )
						{
							part = categories[ i ].Parts[ p ];
						}
					}
				}

				var colors = columns == null
					? new AvatarPartColorSetting()
					: new AvatarPartColorSetting( ParseColor( columns[ 1 ] ), ParseColor( columns[ 2 ] ), ParseColor( columns[ 3 ] ), ParseColor( columns[ 4 ] ) );
				data.parts[ i ] = part == null ? new AvatarPartData() : new AvatarPartData( part, colors );
				data.parts[ i ].SetColorSetting( colors );
			}
			return data;
		}

		private static string[] GetRecordColumns( AvatarRecord r, string categoryName )
		{
			switch( categoryName )
			{
				case "Body": return new[] { r.Body, r.BodyPrimaryA, r.BodyPrimaryB, r.BodySecondaryA, r.BodySecondaryB };
				case "Hair": return new[] { r.Hair, r.HairPrimaryA, r.HairPrimaryB, r.HairSecondaryA, r.HairSecondaryB };
				case "Clothing": return new[] { r.Clothing, r.ClothingPrimaryA, r.ClothingPrimaryB, r.ClothingSecondaryA, r.ClothingSecondaryB };
				case "FacialHair": return new[] { r.FacialHair, r.FacialHairPrimaryA, r.FacialHairPrimaryB, r.FacialHairSecondaryA, r.FacialHairSecondaryB };
				case "EyeWear": return new[] { r.Accesories, r.AccesoriesPrimaryA, r.AccesoriesPrimaryB, r.AccesoriesSecondaryA, r.AccesoriesSecondaryB };
				default: return null;
			}
		}

		/// <summary>
		/// "RRGGBB" or "#RRGGBB"; anything else is white.
		/// </summary>
		private static Color ParseColor( string hex )
		{
			uint rgb;
			if( string.IsNullOrEmpty( hex ) || !uint.TryParse( hex.TrimStart( '#' ), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb ) )
			{
				return Color.white;
			}
			return new Color( ( ( rgb >> 16 ) & 0xff ) / 255f, ( ( rgb >> 8 ) & 0xff ) / 255f, ( rgb & 0xff ) / 255f, 1f );
		}
	}
}
