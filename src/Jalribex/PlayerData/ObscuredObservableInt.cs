using System;

namespace Pelsara.Jalribex.PlayerData
{
	/// <summary>
	/// The observable int used for saved player values (level, followers, currencies, slot
	/// counts). The value is kept in memory as a plain int.
	/// </summary>
	[Serializable]
	public class ObscuredObservableInt : ObservableInt
	{
		public ObscuredObservableInt()
		{
		}

		public ObscuredObservableInt( int value ) : base( value )
		{
		}
	}
}
