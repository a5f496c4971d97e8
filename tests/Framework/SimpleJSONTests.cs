using Pelsara.Framework.Social.Facebook.SimpleJSON;
using Xunit;

namespace Jalribex.Tests.Framework
{
	public class SimpleJSONTests
	{
		[Fact]
		public void ReadsNestedObjectsAndArraysAndWritesThemBack()
		{
			string json = "{ \"data\": [ { \"id\": \"7\", \"score\": 1200, \"user\": { \"name\": \"Ann \\\"A\\\"\\u00e9\" } }, { \"ok\": true, \"ratio\": 0.5, \"none\": null } ] }";

			JSONNode node = JSONNode.Parse( json );

			JSONArray data = node["data"].AsArray;
			Assert.Equal( 2, data.Count );
			Assert.Equal( "7", data[0]["id"].Value );
			Assert.Equal( 1200, data[0]["score"].AsInt );
			Assert.Equal( "Ann \"A\"\u00e9", data[0]["user"]["name"].Value );
			Assert.True( data[1]["ok"].AsBool );
			Assert.Equal( 0.5f, data[1]["ratio"].AsFloat );
			Assert.IsType<JSONNull>( data[1]["none"] );
			Assert.Null( data[1]["missing"] );
			Assert.Null( data[5] );

			string written = node.ToString();
			Assert.Equal( "{\"data\":[{\"id\":\"7\",\"score\":1200,\"user\":{\"name\":\"Ann \\\"A\\\"\u00e9\"}},{\"ok\":true,\"ratio\":0.5,\"none\":null}]}", written );
			Assert.Equal( written, JSONNode.Parse( written ).ToString() );
		}

		[Fact]
		public void MalformedTextIsRejected()
		{
			Assert.Throws<System.FormatException>( () => JSONNode.Parse( "{\"a\": [1, 2}" ) );
			Assert.Throws<System.FormatException>( () => JSONNode.Parse( "{\"a\": 1} x" ) );
		}
	}
}
