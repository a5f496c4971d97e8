using System.Globalization;
using System.IO;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Minigames.Rolling;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Start
{
	/// <summary>
	/// The shipped recipes whose steps are the peeling, wrapping, processing, refrigerating and resting minigames, each in a
	/// cuisine of its own, chosen from the storage and cooked from the phone by typed lines to a stored dish.
	/// </summary>
	[Collection( "Engine" )]
	public class RecipesBTests
	{
		/// <summary>
		/// The player's next line for the games JobTests doesn't play: a drag along the peeling's or wrapping's arrow, the
		/// processor's power button once it takes input; null for the others (the resting and the fridge take no input).
		/// </summary>
		internal static string NextLine()
		{
			var arrow = Host.SceneBuilder.Find( "UI" ).GetComponentInChildren<SwipeArrowGUI>();
			foreach( string surface in new[] { "UI/Peeling/arrowController/touchController", "UI/Wrapping/arrowController/touchController" } )
				if( arrow != null && JobTests.Active( surface ) )
				{
					float angle = arrow.transform.localEulerAngles.z * Mathf.Deg2Rad;
					return string.Format( CultureInfo.InvariantCulture, "drag {0} {1:0} {2:0}\nframes 3", surface, -Mathf.Sin( angle ) * 200f, Mathf.Cos( angle ) * 200f );
				}
			const string power = "Game/Kitchen/Processor/PowerButton";
			return Host.SceneBuilder.Find( power ).GetComponent<PowerButton>().AcceptInput ? "tap " + power : null;
		}

		/// <summary>
		/// The cuisine at that place of the list, its first recipe, cooked from the storage (JobTests.CookFromTheStorage), each of
		/// the stations or touch surfaces given played on.
		/// </summary>
		static void CookFromTheStart( int cuisine, string recipe, params string[] played )
		{
			var printed = new StringWriter();
			Assert.Equal( recipe, JobTests.CookFromTheStorage( cuisine, 1, NextLine, printed ).Recipe.Name );
			foreach( string part in played ) Assert.Contains( part, printed.ToString() );
		}

		[Fact]
		public void IndianSamosasArePeeledAndFoldedToAStoredDish()
		{
			CookFromTheStart( 5, "Samosas", "dragged UI/Peeling/", "dragged UI/Wrapping/" );
		}

		[Fact]
		public void DessertsLimeAndMintSorbetIsProcessedAndRefrigeratedToAStoredDish()
		{
			CookFromTheStart( 9, "LimeAndMintSorbet", "tapped Game/Kitchen/Processor/PowerButton", "tapped Game/Kitchen/ButtonRefrigerating" );
		}

		[Fact]
		public void FrenchQuicheLorraineIsRestedAndBakedToAStoredDish()
		{
			CookFromTheStart( 8, "QuicheLorraine", "tapped Game/Kitchen/ButtonResting", "tapped Game/Kitchen/Oven/PowerButton" );
		}

		[Fact]
		public void JapaneseVegetarianSushiIsWrappedToAStoredDish()
		{
			CookFromTheStart( 7, "SushiVegetarian", "dragged UI/Wrapping/" );
		}
	}
}
