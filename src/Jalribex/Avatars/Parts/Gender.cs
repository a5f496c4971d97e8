/*
 * Avatar gender choices, with None as the zero default.
 */
namespace Pelsara.Jalribex.Avatars.Parts
{
	public enum Gender
	{
		None,
		Male,
		Female
	}
}
