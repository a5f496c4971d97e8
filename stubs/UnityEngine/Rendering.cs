// Stand-in for Unity (UnityEngine): textures, sprites, materials, shaders, fonts, text assets, meshes and renderers:
// state kept, nothing drawn (a blank placeholder of the asked size stands for missing art).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, ETC_RGB4 = 34 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, RGB565 = 4 }
	public enum SpriteMeshType { FullRect, Tight }

	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
		public Vector2 texelSize { get { return new Vector2( m_Width > 0 ? 1f / m_Width : 0f, m_Height > 0 ? 1f / m_Height : 0f ); } }
	}

	public class Texture2D : Texture
	{
		Color32[] m_Pixels;
		public TextureFormat format { get; private set; }

		public Texture2D( int width, int height ) : this( width, height, TextureFormat.RGBA32, true ) { }
		public Texture2D( int width, int height, TextureFormat textureFormat, bool mipChain )
		{
			m_Width = width; m_Height = height; format = textureFormat;
			m_Pixels = new Color32[Math.Max( 0, width * height )];
		}

		/// <summary>
		/// Coordinates out of range are always clamped to the edge here; Unity clamps or repeats
		/// them according to wrapMode.
		/// </summary>
		public Color GetPixel( int x, int y ) { return m_Pixels[Mathf.Clamp( y, 0, m_Height - 1 ) * m_Width + Mathf.Clamp( x, 0, m_Width - 1 )]; }
		public void SetPixel( int x, int y, Color color ) { m_Pixels[Mathf.Clamp( y, 0, m_Height - 1 ) * m_Width + Mathf.Clamp( x, 0, m_Width - 1 )] = color; }
		public Color[] GetPixels() { return Array.ConvertAll( m_Pixels, c => (Color)c ); }
		public void SetPixels( Color[] colors ) { for( int i = 0; i < m_Pixels.Length && i < colors.Length; i++ ) m_Pixels[i] = colors[i]; }
		public void Apply() { }
		public bool Resize( int width, int height ) { m_Width = width; m_Height = height; m_Pixels = new Color32[width * height]; return true; }
		// The pixels as raw RGBA bytes behind the PNG signature and the size: what LoadImage reads back.
		public byte[] EncodeToPNG()
		{
			var bytes = new List<byte> { 137, 80, 78, 71, 13, 10, 26, 10 };
			bytes.AddRange( BitConverter.GetBytes( m_Width ) );
			bytes.AddRange( BitConverter.GetBytes( m_Height ) );
			foreach( var p in m_Pixels ) { bytes.Add( p.r ); bytes.Add( p.g ); bytes.Add( p.b ); bytes.Add( p.a ); }
			return bytes.ToArray();
		}
		// Reads what EncodeToPNG wrote; other image data is not decoded (the texture stays blank) and gives false.
		public bool LoadImage( byte[] data )
		{
			if( data == null || data.Length < 16 || data[0] != 137 ) return false;
			int w = BitConverter.ToInt32( data, 8 ), h = BitConverter.ToInt32( data, 12 );
			if( w < 0 || h < 0 || data.Length != 16 + w * h * 4 ) return false;
			m_Width = w; m_Height = h; m_Pixels = new Color32[w * h];
			for( int i = 0; i < m_Pixels.Length; i++ ) m_Pixels[i] = new Color32( data[16 + i * 4], data[17 + i * 4], data[18 + i * 4], data[19 + i * 4] );
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public bool useMipMap { get; set; }
		/// <summary>
		/// A bool in this stub; Unity's antiAliasing is an int sample count such as 1, 2, 4 or 8.
		/// </summary>
		public bool antiAliasing { get; set; }
		public bool isCreated { get; private set; }

		public RenderTexture( int width, int height, int depth ) : this( width, height, depth, RenderTextureFormat.Default ) { }
		public RenderTexture( int width, int height, int depth, RenderTextureFormat format )
		{
			m_Width = width; m_Height = height; this.depth = depth; this.format = format;
		}
		public bool Create() { isCreated = true; return true; }
		public void Release() { isCreated = false; }
		public bool IsCreated() { return isCreated; }
		public void DiscardContents() { }
		/// <summary>
		/// Always a new texture here; Unity hands out pooled textures and may give back one
		/// released earlier.
		/// </summary>
		public static RenderTexture GetTemporary( int width, int height, int depthBuffer = 0 ) { return new RenderTexture( width, height, depthBuffer ); }
		public static void ReleaseTemporary( RenderTexture temp ) { temp?.Release(); }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		/// <summary>
		/// Keeps the pivot exactly as passed to Create, normalized from 0 to 1; Unity's
		/// Sprite.pivot is given in pixels within the rect.
		/// </summary>
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		public Vector4 border { get; private set; }
		/// <summary>
		/// Centred on the origin whatever the pivot; Unity offsets the bounds so that the pivot
		/// sits at the origin.
		/// </summary>
		public Bounds bounds { get { return new Bounds( Vector3.zero, new Vector3( rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f ) ); } }

		public static Sprite Create( Texture2D texture, Rect rect, Vector2 pivot ) { return Create( texture, rect, pivot, 100f ); }
		public static Sprite Create( Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default )
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "" };
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();

		public int renderQueue { get; set; } = 2000;
		public bool isSupported { get { return true; } }

		// Any shader name is found: the stand-in draws nothing, so each name gets one blank shader object.
		public static Shader Find( string name )
		{
			if( !s_Shaders.TryGetValue( name, out var shader ) || !shader ) s_Shaders[name] = shader = new Shader { name = name };
			return shader;
		}
		public static int PropertyToID( string name )
		{
			if( !s_PropertyIds.TryGetValue( name, out var id ) ) s_PropertyIds[name] = id = s_PropertyIds.Count + 1;
			return id;
		}
		internal static string PropertyName( int id )
		{
			foreach( var pair in s_PropertyIds ) if( pair.Value == id ) return pair.Key;
			return "#" + id;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
		readonly HashSet<string> m_Keywords = new HashSet<string>();

		public Material( Shader shader ) { this.shader = shader; }
		public Material( Material source )
		{
			shader = source.shader;
			foreach( var pair in source.m_Values ) m_Values[pair.Key] = pair.Value;
			m_Keywords.UnionWith( source.m_Keywords );
			renderQueue = source.renderQueue;
			name = source.name;
		}

		public Shader shader { get; set; }
		/// <summary>
		/// 2000 until set, whatever the shader says; Unity's getter gives the shader's queue when
		/// the material sets none.
		/// </summary>
		public int renderQueue { get; set; } = 2000;
		public Color color { get { return GetColor( "_Color" ); } set { SetColor( "_Color", value ); } }
		public Texture mainTexture { get { return GetTexture( "_MainTex" ); } set { SetTexture( "_MainTex", value ); } }
		public Vector2 mainTextureOffset { get { return GetVector( "_MainTex_ST_Offset" ); } set { SetVector( "_MainTex_ST_Offset", value ); } }
		public Vector2 mainTextureScale { get { return m_Values.ContainsKey( "_MainTex_ST_Scale" ) ? (Vector2)GetVector( "_MainTex_ST_Scale" ) : Vector2.one; } set { SetVector( "_MainTex_ST_Scale", value ); } }
		public string[] shaderKeywords { get { return new List<string>( m_Keywords ).ToArray(); } set { m_Keywords.Clear(); m_Keywords.UnionWith( value ); } }

		T Get<T>( string name, T fallback ) { return m_Values.TryGetValue( name, out var v ) && v is T t ? t : fallback; }
		/// <summary>
		/// True only for properties set on this material; Unity answers from the shader's declared
		/// properties, whether set or not.
		/// </summary>
		public bool HasProperty( string name ) { return m_Values.ContainsKey( name ); }
		public bool HasProperty( int nameID ) { return HasProperty( Shader.PropertyName( nameID ) ); }
		public void SetFloat( string name, float value ) { m_Values[name] = value; }
		public void SetFloat( int nameID, float value ) { SetFloat( Shader.PropertyName( nameID ), value ); }
		public float GetFloat( string name ) { return Get( name, 0f ); }
		public float GetFloat( int nameID ) { return GetFloat( Shader.PropertyName( nameID ) ); }
		public void SetInt( string name, int value ) { SetFloat( name, value ); }
		public int GetInt( string name ) { return (int)GetFloat( name ); }
		public void SetColor( string name, Color value ) { m_Values[name] = value; }
		public void SetColor( int nameID, Color value ) { SetColor( Shader.PropertyName( nameID ), value ); }
		public Color GetColor( string name ) { return Get( name, Color.white ); }
		public Color GetColor( int nameID ) { return GetColor( Shader.PropertyName( nameID ) ); }
		public void SetVector( string name, Vector4 value ) { m_Values[name] = value; }
		public void SetVector( int nameID, Vector4 value ) { SetVector( Shader.PropertyName( nameID ), value ); }
		public Vector4 GetVector( string name ) { return Get( name, Vector4.zero ); }
		public Vector4 GetVector( int nameID ) { return GetVector( Shader.PropertyName( nameID ) ); }
		public void SetTexture( string name, Texture value ) { m_Values[name] = value; }
		public void SetTexture( int nameID, Texture value ) { SetTexture( Shader.PropertyName( nameID ), value ); }
		public Texture GetTexture( string name ) { return Get<Texture>( name, null ); }
		public Texture GetTexture( int nameID ) { return GetTexture( Shader.PropertyName( nameID ) ); }
		public void EnableKeyword( string keyword ) { m_Keywords.Add( keyword ); }
		public void DisableKeyword( string keyword ) { m_Keywords.Remove( keyword ); }
		public bool IsKeywordEnabled( string keyword ) { return m_Keywords.Contains( keyword ); }
		public void CopyPropertiesFromMaterial( Material source ) { foreach( var pair in source.m_Values ) m_Values[pair.Key] = pair.Value; }
	}

	public class Font : Object
	{
		public Font() { }
		public Font( string name ) { this.name = name; }
		public int fontSize { get; set; } = 16;
		public bool dynamic { get { return true; } }
		public static Font CreateDynamicFontFromOSFont( string fontname, int size ) { return new Font( fontname ) { fontSize = size }; }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		public TextAsset() : this( "" ) { }
		public TextAsset( string text ) { m_Bytes = Encoding.UTF8.GetBytes( text ?? "" ); }
		internal TextAsset( byte[] bytes ) { m_Bytes = bytes; }
		public string text
		{
			get
			{
				int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString( m_Bytes, start, m_Bytes.Length - start );
			}
		}
		public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }
		public override string ToString() { return text; }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		/// <summary>
		/// Assigning triangles leaves bounds as they were until RecalculateBounds; Unity
		/// recalculates the bounding volume when triangles are assigned.
		/// </summary>
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public int vertexCount { get { return vertices.Length; } }
		public Bounds bounds { get; set; }
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; normals = new Vector3[0]; colors = new Color[0]; }
		public void RecalculateBounds()
		{
			if( vertices.Length == 0 ) { bounds = new Bounds(); return; }
			var b = new Bounds( vertices[0], Vector3.zero );
			foreach( var v in vertices ) b.Encapsulate( v );
			bounds = b;
		}
		/// <summary>
		/// Empty here, so normals stay as assigned, while Unity computes them from the triangles.
		/// </summary>
		public void RecalculateNormals() { }
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		bool m_Instanced;

		public bool enabled { get; set; } = true;
		/// <summary>
		/// Enabled and active stands for visible here; Unity reports whether any camera renders the
		/// object.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		/// <summary>
		/// A zero-size box at the transform's position; Unity gives the world box around the
		/// rendered geometry.
		/// </summary>
		public Bounds bounds { get { return new Bounds( transform.position, Vector3.zero ); } }
		public bool receiveShadows { get; set; } = true;

		public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { sharedMaterials = new[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); m_Instanced = false; } }
		// Reading material(s) gives this renderer its own copies, as Unity does.
		public Material material { get { return materials.Length > 0 ? m_Materials[0] : null; } set { sharedMaterial = value; m_Instanced = true; } }
		public Material[] materials
		{
			get
			{
				if( !m_Instanced )
				{
					for( int i = 0; i < m_Materials.Length; i++ )
						if( m_Materials[i] != null ) m_Materials[i] = new Material( m_Materials[i] ) { name = m_Materials[i].name + " (Instance)" };
					m_Instanced = true;
				}
				return (Material[])m_Materials.Clone();
			}
			set { m_Materials = (Material[])value.Clone(); m_Instanced = true; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform rootBone { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
	}
	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
		public Mesh mesh { get { return m_Mesh ?? ( m_Mesh = new Mesh() ); } set { m_Mesh = value; } }
	}

	public static class Graphics
	{
		// Copies source into dest: nothing is drawn, so only the destination is marked as written.
		public static void Blit( Texture source, RenderTexture dest ) { RenderTexture.active = dest; }
		public static void Blit( Texture source, RenderTexture dest, Material mat ) { RenderTexture.active = dest; }
		public static void Blit( Texture source, RenderTexture dest, Material mat, int pass ) { RenderTexture.active = dest; }
	}
}
