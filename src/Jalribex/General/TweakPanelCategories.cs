/*
 * Category name strings for grouping tweak panel entries: backend, recipe and objectives.
 */
using System.Security.Cryptography.X509Certificates;
namespace Pelsara.Jalribex.General
{ 
	public static class TweakPanelCategories
	{
		public const string BACKEND = "Backend";
		public const string RECIPE = "Recipe";
		public const string OBJECTIVES = "Objectives";
	}
}
