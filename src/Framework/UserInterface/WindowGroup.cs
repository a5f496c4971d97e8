using Pelsara.Framework.Enums;

namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// A set of windows that IWindowService.CloseGroup closes together.
	/// </summary>
	public class WindowGroup : EnumItem
	{
	}
}
