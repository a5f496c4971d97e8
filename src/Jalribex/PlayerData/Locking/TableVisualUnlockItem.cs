/*
 * Unlock entry wrapping one table item: its description is the item's display name as stored, with
 * no localization here, and it reports the TableItem unlock type.
 */
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.TableVisuals;

namespace Pelsara.Jalribex.PlayerData.Locking
{
	public class TableVisualUnlockItem : UnlockItem
	{
		#region Private Fields
		/// <summary>
		/// Supplied by the constructor; Description reads its DisplayName, so it must not be null.
		/// </summary>
		TableItem tableVisual;
		#endregion

		#region Public Methods
		public TableVisualUnlockItem (TableItem kitchenVisual)
		{
			this.tableVisual = kitchenVisual;
		}
		#endregion

		#region Public Properties
		public TableItem TableVisual {
			get { return tableVisual; }
		}
		#endregion
		public override string Description {
			get {
				return tableVisual.DisplayName;				
			}
		}

		public override Type UnlockType {
			get {
				return Type.TableItem;
			}
		}
		public override LoadableTexture Image {
			get {
				return null;
			}
		}
	}
}
