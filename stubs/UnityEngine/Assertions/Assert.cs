// Stand-in for Unity (UnityEngine.Assertions): Assert, throwing AssertionException when a condition fails; the files import the namespace only.
using System;

namespace UnityEngine.Assertions
{
	public class AssertionException : Exception
	{
		public AssertionException( string message, string userMessage ) : base( userMessage != null ? message + "\n" + userMessage : message ) { }
	}

	public static class Assert
	{
		public static void IsTrue( bool condition, string message = null )
		{
			if( !condition ) throw new AssertionException( "Value was False", message );
		}
	}
}
