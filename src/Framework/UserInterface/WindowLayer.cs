using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// A layer of windows. Windows of a higher order are above those of a lower one and take the
	/// focus first; the history mode says how opening a window treats the others in its layer
	/// (see WindowManager).
	/// </summary>
	public class WindowLayer : EnumItem
	{
		[SerializeField]
		private LayerHistoryMode historyMode = LayerHistoryMode.Normal;

		[SerializeField]
		private int order;

		public LayerHistoryMode HistoryMode { get { return historyMode; } }

		public int Order { get { return order; } }

		// GENERATED BEGIN
		private static WindowLayers values;
		public static WindowLayers Values { get { if (values == null) values = (WindowLayers) EnumRegistry.GetEnum("aca789efbda0406290815b8aa68f4615"); return values; } }
		private static WindowLayer @default;
		public static WindowLayer Default { get { if (@default == null && Values != null) @default = (WindowLayer) Values.GetEnumItem("8f56be5c112e4747a1a699ea830432e4"); return @default; } }
		private static WindowLayer hUD;
		public static WindowLayer HUD { get { if (hUD == null && Values != null) hUD = (WindowLayer) Values.GetEnumItem("1601eb532df848018e31e7ea68b6f0e3"); return hUD; } }
		// GENERATED END
	}

	/// <summary>
	/// The enum asset listing the window layers.
	/// </summary>
	public class WindowLayers : Enum<WindowLayer>
	{
	}
}
