/*
 * Item list of quest entries with no behaviour beyond its generic base.
 */
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.Gameplay.Quests;

namespace Pelsara.Jalribex.UI.UIKit.Quests
{
	public class QuestGUIs : AnimatedItemDictionaryGUI<Quest, QuestGUI>
	{
		
	}
}
