// Stand-in for Unity (UnityEngine): TextGenerator, the UI Text's layout result; only the best-fit size the files read (kept here as the UI Text makes it).
namespace UnityEngine
{
	public sealed class TextGenerator
	{
		internal TextGenerator( int fontSizeUsedForBestFit ) { this.fontSizeUsedForBestFit = fontSizeUsedForBestFit; }

		public int fontSizeUsedForBestFit { get; private set; }
	}
}
