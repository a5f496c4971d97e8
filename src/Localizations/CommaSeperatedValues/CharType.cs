
/*
 * Classifies a character in comma separated values as Normal, Seperator or Encapsulation.
 */
namespace Pelsara.Localizations.CommaSeperatedValues
{
	public enum CharType
	{
		Normal,
		Seperator,
		Encapsulation
	}
}
