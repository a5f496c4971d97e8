// Stand-in for Unity (UnityEngine): WWW, a download a coroutine waits on (HttpClient does the request; file:// URLs
// are read from disk). The downloaded bytes become text or a texture (a blank placeholder when they are no image).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds( 30 ) };
		readonly Task<byte[]> m_Task;

		public WWW( string url )
		{
			this.url = url;
			m_Task = url.StartsWith( "file://", StringComparison.OrdinalIgnoreCase )
				? Task.Run( () => File.ReadAllBytes( new Uri( url ).LocalPath ) )
				: s_Client.GetByteArrayAsync( url );
		}

		public string url { get; private set; }
		public bool isDone { get { return m_Task.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !isDone; } }
		public string error
		{
			get
			{
				if( !isDone || m_Task.Status == TaskStatus.RanToCompletion ) return null;
				var e = m_Task.Exception?.GetBaseException();
				return e != null ? e.Message : "request failed";
			}
		}
		public byte[] bytes { get { return isDone && error == null ? m_Task.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString( bytes ); } }
		public Texture2D texture
		{
			get
			{
				var t = new Texture2D( 4, 4 ) { name = Path.GetFileName( url ) };
				t.LoadImage( bytes );
				return t;
			}
		}
		public void Dispose() { }
	}
}
