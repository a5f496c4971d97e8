/*
 * Tests the CSV reader. A quoted cell keeps commas, a doubled quote as one quote, and its
 * newlines, while CRLF ends a row. Empty text, and a trailing newline, give a row holding one
 * empty cell.
 */
using System.Collections.Generic;
using Pelsara.Localizations.CommaSeperatedValues;
using Xunit;

namespace Jalribex.Tests.Localizations
{
	public class CsvTests
	{
		[Fact]
		public void QuotedFieldsKeepSeparatorsQuotesAndNewlines()
		{
			var rows = CSV.Read( "key,\"a, \"\"b\"\"\nc\"\r\nnext,x" );
			Assert.Equal( 2, rows.Count );
			Assert.Equal( new List<string> { "key", "a, \"b\"\nc" }, rows[0] );
			Assert.Equal( new List<string> { "next", "x" }, rows[1] );
		}

		[Fact]
		public void EmptyTextAndTrailingNewlineGiveARowWithOneEmptyCell()
		{
			Assert.Equal( new List<string> { "" }, Assert.Single( CSV.Read( "" ) ) );
			var rows = CSV.Read( "a\n" );
			Assert.Equal( new List<string> { "" }, rows[1] );
		}
	}
}
