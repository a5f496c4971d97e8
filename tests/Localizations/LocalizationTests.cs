/*
 * Tests lookups against the language CSVs: filling in a parameter and a tag, a language switch
 * that relabels a Text, and missing keys. The constructor resets the engine loop and selects
 * English before each test. The switching test also returns to English at its end, because the
 * language is shared.
 */
using Jalribex.Tests.Data;
using Pelsara.Localizations;
using Pelsara.Localizations.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Localizations
{
	[Collection( "Engine" )]
	public class LocalizationTests
	{
		public LocalizationTests()
		{
			EngineLoop.Reset();
			Localization.ChangeLanguage( "english" );
		}

		[Fact]
		public void AKeyWithAParameterAndATagIsFilledFromTheLanguageCsv()
		{
			// The parameter's function supplies the text put into the sentence.
			var key = new LocalizationKey( "PopUpSlotConfirmationText", () => "25 coins" );
			Assert.Equal( "Unlock an extra dish slot for 25 coins?", key.Localized );

			Localization.AddStringReplacement( "PLAYER_NAME", "Mia" );
			Assert.Equal( "Let's cook a pizza for your first dinner party, Mia!", "tutorialfirstpizza".Localize() );
		}

		[Fact]
		public void ALanguageSwitchRelocalizesTheTextLabels()
		{
			var label = new GameObject( "Label" );
			var text = label.AddComponent<Text>();
			var localization = label.AddComponent<TextLocalization>();
			// The key is set before the frame runs, and that frame fills the label in English.
			Fields.Set( localization, "key", "ButtonCook" );
			EngineLoop.Frame( 0.02f );
			Assert.Equal( "Cook", text.text );

			int changes = 0;
			System.Action counter = () => changes++;
			Localization.OnLanguageChangeEvent += counter;
			Localization.ChangeLanguage( "dutch" );
			Assert.Equal( "Koken", text.text );
			Assert.Equal( "dutch", Localization.GetLanguage() );
			Assert.True( Localization.GetLanguageConfig( out var config ) );
			Assert.Equal( "dutch", config.Language );

			// The same language again changes nothing and raises no event.
			Localization.ChangeLanguage( "dutch" );
			Assert.Equal( 1, changes );
			Localization.OnLanguageChangeEvent -= counter;

			// Asks for a German value without switching; Localize afterwards still answers in
			// Dutch.
			Assert.Equal( "Kochen", Localization.LanguageLocalization( "ButtonCook", "german" ) );
			Assert.Equal( "Koken", Localization.Localize( "ButtonCook" ) );
			Localization.ChangeLanguage( "english" );
		}

		[Fact]
		public void AMissingKeyIsMarkedOrLeftEmpty()
		{
			Assert.Equal( "NOLOC:NoSuchKey", Localization.Localize( "NoSuchKey" ) );
			// With both flags false, a missing key gives null rather than the marker.
			Assert.Null( Localization.Localize( "NoSuchKey", false, false ) );
			Assert.Equal( "Fallback", new LocalizationKey( "NoSuchKey", "Fallback" ).Localized );
		}
	}
}
