/*
 * Tests that audio players play their clip on a UI event: a button's click, or the window
 * lifecycle interface a player names, raised when the window service opens the window. Each test
 * starts from a reset engine loop with a new audio controller and a cleared played list, and its
 * assertions read that list in play order.
 */
using Jalribex.Tests.Data;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Audio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Audio
{
	[Collection( "Engine" )]
	public class AudioTests
	{
		public AudioTests()
		{
			EngineLoop.Reset();
			new GameObject( "AudioController" ).AddComponent<AudioController>();
			// Played is read through the type, so it outlives each controller instance; clearing
			// it keeps earlier tests' plays out of the assertions.
			AudioController.Played.Clear();
		}

		private static AudioItemReference Reference( string clip )
		{
			var reference = new AudioItemReference();
			// The clip is loaded by name from the Audio/Clips resource folder and written into the
			// reference's audioClip field, as a scene would hold it.
			Fields.Set( reference, "audioClip", Resources.Load<AudioClip>( "Audio/Clips/" + clip ) );
			return reference;
		}

		[Fact]
		public void AButtonClickPlaysTheItemOfItsClip()
		{
			var go = new GameObject( "Button" );
			var button = go.AddComponent<Button>();
			var player = go.AddComponent<PlayAudioOnButtonClick>();
			Fields.Set( player, "audioItemReference", Reference( "menu_general_button_select" ) );
			// One frame runs before the click so the new components start before the event is
			// raised.
			EngineLoop.Frame( 0.02f );

			button.onClick.Invoke();
			Assert.Equal( new[] { "menu_general_button_select" }, AudioController.Played );
		}

		[Fact]
		public void OnlyTheChosenWindowEventPlaysAndAMissingClipPlaysVoid()
		{
			var root = new GameObject( "UI" );
			var windowObject = new GameObject( "Popup" );
			windowObject.transform.SetParent( root.transform, false );
			var window = windowObject.AddComponent<Window>();
			var id = ScriptableObject.CreateInstance<WindowID>();
			id.name = "Popup";
			Fields.Set( window, "windowId", id );
			Fields.Set( window, "layer", ScriptableObject.CreateInstance<WindowLayer>() );
			var player = windowObject.AddComponent<PlayAudioOnWindowEvent>();
			Fields.Set( player, "audioItemReference", Reference( "menu_pop-up_popping_up" ) );
			// The player picks the window event to react to by interface name; nameof keeps the
			// string matched to IOnWindowShown.
			Fields.Set( player, "playOnInterfaceName", nameof( IOnWindowShown ) );
			root.AddComponent<WindowManager>();
			EngineLoop.Frame( 0.02f );
			// Building the window and running a frame plays nothing, because the window has not
			// been shown yet.
			Assert.Empty( AudioController.Played );

			ServiceLocator.Instance.GetService<IWindowService>().Open( id );
			Assert.Equal( new[] { "menu_pop-up_popping_up" }, AudioController.Played );

			var missing = new AudioItemReference();
			Assert.False( missing.IsValid );
			// A reference without a clip is not valid, yet Play still returns an object and
			// records "void" as the second entry, after the popup clip.
			Assert.NotNull( missing.Play() );
			Assert.Equal( "void", AudioController.Played[1] );
		}
	}
}
