/*
 * Checks that Clipboard writes to and reads from Unity's GUIUtility.systemCopyBuffer.
 */
using Pelsara.Jalribex.Utils;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Utils
{
	public class ClipboardTests
	{
		[Fact]
		public void TheEditorsClipboardIsTheSystemCopyBuffer()
		{
			Clipboard.SetBuffer( "recipe-code-42" );
			Assert.Equal( "recipe-code-42", GUIUtility.systemCopyBuffer );
			// Setting the buffer directly proves reads also go through the system buffer.
			GUIUtility.systemCopyBuffer = "from the system";
			Assert.Equal( "from the system", Clipboard.GetBuffer() );
		}
	}
}
