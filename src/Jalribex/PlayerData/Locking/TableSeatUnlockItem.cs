/*
 * Unlock entry for a table seat that carries no data of its own: its text is a fixed localized
 * string, and its image is looked up by unlock type from the shared UnlockVisuals instance.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Unlock;

namespace Pelsara.Jalribex.PlayerData.Locking
{
	public class TableSeatUnlockItem : UnlockItem
	{
		public TableSeatUnlockItem ()
		{
		}

		public override Type UnlockType {
			get {
				return Type.TableSeat;
			}
		}


		public override string Description {
			get {
				return LocalizationKeys.UnlockedTableSeat.Localized;
			}
		}

		public override LoadableTexture Image {
			get {
				return UnlockVisuals.Instance.GetUnlockTexture (UnlockType);
			}
		}
	}
}
