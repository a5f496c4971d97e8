/*
 * One row giving a name and a Gender, read from the Name and Gender columns and exposed read-only.
 */
using System;
using Pelsara.Jalribex.Avatars.Parts;
using UnityEngine;
using UnityQuickSheet;

namespace Pelsara.Jalribex.Sheets
{
	[Serializable]
	public class FakePlayersRecord
	{
		[SerializeField]
		[Column( Name = "Name" )]
		private string name;

		[SerializeField]
		[Column( Name = "Gender" )]
		private Gender gender;

		public string Name { get { return name; } }

		public Gender Gender { get { return gender; } }
	}
}
