namespace Pelsara.Framework.TweakPanel
{
	/// <summary>
	/// Whether this build shows the tweak panel at all; set once from the build config when the
	/// TweakPanel class is first used.
	/// </summary>
	public static class TweakPanelDisplayController
	{
		public static bool UseTweakPanel { get; private set; }

		public static void SetUseTweakPanel( bool useTweakPanel )
		{
			UseTweakPanel = useTweakPanel;
		}
	}
}
