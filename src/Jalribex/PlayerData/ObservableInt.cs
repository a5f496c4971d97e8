using System;
using UnityEngine;

namespace Pelsara.Jalribex.PlayerData
{
	/// <summary>
	/// Int value that reports every change. A call that would leave the value as it is changes
	/// nothing, raises no event and returns false. After a change OnValueChangeEvent is raised, then
	/// OnValueAddEvent when the value went up or OnValueSubtractEvent when it went down.
	/// </summary>
	[Serializable]
	public class ObservableInt : IObservableInt
	{
		[SerializeField]
		private int value;

		[NonSerialized]
		private ReadOnly readOnly;

		public event IntChangeDelegate OnValueChangeEvent;
		public event IntChangeDelegate OnValueAddEvent;
		public event IntChangeDelegate OnValueSubtractEvent;

		public ObservableInt()
		{
		}

		public ObservableInt( int value )
		{
			this.value = value;
		}

		public int Value
		{
			get { return value; }
		}

		public bool Set( int newValue )
		{
			if( newValue == value )
			{
				return false;
			}

			int previousValue = value;
			value = newValue;
			int change = newValue - previousValue;

			if( OnValueChangeEvent != null )
			{
				OnValueChangeEvent( previousValue, newValue, change );
			}

			IntChangeDelegate directionEvent = change > 0 ? OnValueAddEvent : OnValueSubtractEvent;
			if( directionEvent != null )
			{
				directionEvent( previousValue, newValue, change );
			}

			return true;
		}

		public bool Add( int amount )
		{
			return Set( value + amount );
		}

		public bool Subtract( int amount )
		{
			return Set( value - amount );
		}

		/// <summary>
		/// The view reads this value and adds its listeners here, so a listener added through one
		/// view can be removed through another.
		/// </summary>
		public IObservableReadOnlyInt AsReadOnly()
		{
			if( readOnly == null )
			{
				readOnly = new ReadOnly( this );
			}
			return readOnly;
		}

		// As text the value itself (the tracking's party level).
		public override string ToString()
		{
			return value.ToString();
		}

		private sealed class ReadOnly : IObservableReadOnlyInt
		{
			private readonly ObservableInt owner;

			public ReadOnly( ObservableInt owner )
			{
				this.owner = owner;
			}

			public event IntChangeDelegate OnValueChangeEvent
			{
				add { owner.OnValueChangeEvent += value; }
				remove { owner.OnValueChangeEvent -= value; }
			}

			public event IntChangeDelegate OnValueAddEvent
			{
				add { owner.OnValueAddEvent += value; }
				remove { owner.OnValueAddEvent -= value; }
			}

			public event IntChangeDelegate OnValueSubtractEvent
			{
				add { owner.OnValueSubtractEvent += value; }
				remove { owner.OnValueSubtractEvent -= value; }
			}

			public int Value
			{
				get { return owner.Value; }
			}

			// Shown as its number where a screen formats the currency itself (the tablet header).
			public override string ToString()
			{
				return owner.Value.ToString();
			}
		}
	}
}
