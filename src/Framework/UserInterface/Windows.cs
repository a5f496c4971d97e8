/*
 * Enums for where a window is searched for, how layer history treats it, and when it is
 * interactible.
 */
namespace Pelsara.Framework.UserInterface
{
	public enum WindowSearchScope {
		None = 0, InChildren, InScene
	}

	public enum LayerHistoryMode {
		Normal = 0, IgnoreInLayer, Ignore
	}

	public enum InteractibleWhen {
		Focussed, Shown, Always
	}
}
