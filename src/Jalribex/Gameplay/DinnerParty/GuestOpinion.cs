using System;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.DinnerParty
{
	/// <summary>
	/// What a guest thought of a dinner party, kept in the party's blog entry.
	/// </summary>
	[Serializable]
	public class GuestOpinion
	{
		[SerializeField] private Guest guest;
		[SerializeField] private Guest.Happiness happiness;
		[SerializeField] private string comment;

		private GuestOpinion()
		{ }

		public GuestOpinion( Guest guest, Guest.Happiness happiness, string comment )
		{
			this.guest = guest;
			this.happiness = happiness;
			this.comment = comment;
		}

		public Guest Guest { get { return guest; } }
		public Guest.Happiness Happiness { get { return happiness; } }
		public string Comment { get { return comment; } }
	}
}
