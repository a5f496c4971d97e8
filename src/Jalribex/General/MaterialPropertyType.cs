/*
 * Kinds of material property: Color, Vector, Float, Range or TexEnv.
 */
namespace Pelsara.Jalribex.General
{
	public enum MaterialPropertyType
	{
		Color, Vector, Float, Range, TexEnv
	}
}
