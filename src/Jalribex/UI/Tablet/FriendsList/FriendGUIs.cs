using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.UI.Generic;

namespace Pelsara.Jalribex.UI.Tablet.FriendsList
{
    /// <summary>
    /// GUI Controller for Friends.
    /// </summary>
    public class FriendGUIs : AnimatedItemDictionaryGUI<Player, FriendGUI>
	{
		
	}

}
