/*
 * State view for a quest in the locked slot. On Initialize it fetches the quests window and
 * displays and loads the related guest's avatar. Activate and Deactivate do nothing beyond the
 * base behaviour.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Quests;
using Pelsara.Jalribex.UI.Generic;
using Pelsara.Jalribex.UI.Quests;
using Pelsara.Jalribex.UI.Shop;
using UnityEngine;

namespace Pelsara.Jalribex.UI.UIKit.Quests
{
	public class QuestGUIStateLocked : QuestGUIState
	{
		protected override Quest.Slot State
		{
			get
			{
				return Quest.Slot.Locked;
			}
		}

		private QuestsTabletWindow questsTableWindow;

		[SerializeField]
		private AvatarGUI avatarGUI;

		private ServiceReference<PopupWindowService> popupService = new ServiceReference<PopupWindowService>();

		public override void Initialize(Quest targetItem)
		{
			base.Initialize(targetItem);

			questsTableWindow = WindowID.Main.Quests.GetWindow().Open() as QuestsTabletWindow;
			// Display is called before Load, the same order the other quest states use.
			avatarGUI.Display(quest.GuestRelated.AvatarData, true);
			avatarGUI.Load();
		}

		protected override void Activate()
		{
			base.Activate();
		}

		protected override void Deactivate()
		{
			base.Deactivate();
		}
	}
}
