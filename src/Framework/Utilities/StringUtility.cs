/*
 * Spells an identifier out as words for display. It copies the text one character at a time, turns
 * underscores into spaces, and decides before each character whether a new word starts there.
 */
using System.Text;

namespace Pelsara.Framework.Utilities
{
	public static class StringUtility
	{
		/// <summary>
		/// Spells an identifier out as words: "PizzaMargherita" gives "Pizza Margherita",
		/// "BBQSauce" "BBQ Sauce", "pasta_machine2" "Pasta Machine 2".
		/// </summary>
		public static string GetHumanReadableText( this string text )
		{
			if( string.IsNullOrEmpty( text ) )
			{
				return text;
			}

			var result = new StringBuilder( text.Length + 8 );
			for( int i = 0; i < text.Length; i++ )
			{
				char current = text[ i ];
				if( current == '_' )
				{
					current = ' ';
				}

				if( i > 0 && current != ' ' && result.Length > 0 && result[ result.Length - 1 ] != ' ' )
				{
					char previous = text[ i - 1 ];
					bool nextIsLower = i + 1 < text.Length && char.IsLower( text[ i + 1 ] );
					// A capital starts a word after a lowercase letter or a digit. It also does
					// after another capital when a lowercase letter follows it, which keeps
					// acronyms whole. In "BBQSauce" no space goes before the second 'B', since 'Q'
					// follows, but one goes before 'S', since 'a' follows. A digit starts a word
					// after a letter.
					if( ( char.IsUpper( current ) && ( char.IsLower( previous ) || char.IsDigit( previous ) || ( char.IsUpper( previous ) && nextIsLower ) ) )
						|| ( char.IsDigit( current ) && char.IsLetter( previous ) ) )
					{
						result.Append( ' ' );
					}
				}

				result.Append( result.Length == 0 ? char.ToUpperInvariant( current ) : current );
			}
			return result.ToString();
		}
	}
}
