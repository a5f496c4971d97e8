// Stand-in for Unity (UnityEngine.UI): Selectable, Button, Toggle, ToggleGroup and Slider: state kept, clicks delivered through the pointer handlers.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		[SerializeField] private bool m_Interactable = true;

		/// <summary>
		/// Changing interactable tints nothing here, unlike Unity, which plays the selectable's
		/// disabled state transition.
		/// </summary>
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

		/// <summary>Interactable itself and not turned off by a CanvasGroup above it (up to one that ignores its parents).</summary>
		public virtual bool IsInteractable()
		{
			if( !m_Interactable )
				return false;
			for( Transform t = transform; t != null; t = t.parent )
			{
				var group = t.GetComponent<CanvasGroup>();
				if( group == null || !group.enabled )
					continue;
				if( !group.interactable )
					return false;
				if( group.ignoreParentGroups )
					break;
			}
			return true;
		}

		protected bool IsActive() { return isActiveAndEnabled; }
	}

	/// <summary>
	/// Only pointer clicks invoke onClick here, while Unity's Button also invokes it on submit
	/// events from navigation.
	/// </summary>
	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		/// <summary>A left click on an active, interactable button invokes onClick.</summary>
		public virtual void OnPointerClick( PointerEventData eventData )
		{
			if( eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable() )
				return;
			m_OnClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] private bool m_IsOn;
		[SerializeField] private ToggleGroup m_Group;

		public ToggleEvent onValueChanged = new ToggleEvent();

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if( m_Group != null ) m_Group.Unregister( this );
				m_Group = value;
				if( m_Group != null && isActiveAndEnabled ) m_Group.Register( this );
			}
		}

		/// <summary>Setting it tells the listeners of a change; turning on switches the group's other toggles off.</summary>
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if( m_IsOn == value ) return;
				if( !value && m_Group != null && m_Group.isActiveAndEnabled && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn( this ) ) return;
				// No checkmark graphic is shown or hidden here, unlike Unity, which fades the
				// toggle's graphic with isOn.
				m_IsOn = value;
				if( value && m_Group != null && m_Group.isActiveAndEnabled ) m_Group.NotifyToggleOn( this );
				onValueChanged.Invoke( value );
			}
		}

		protected virtual void OnEnable() { if( m_Group != null ) m_Group.Register( this ); }
		protected virtual void OnDisable() { if( m_Group != null ) m_Group.Unregister( this ); }

		public virtual void OnPointerClick( PointerEventData eventData )
		{
			if( eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable() )
				return;
			isOn = !isOn;
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		[SerializeField] private bool m_AllowSwitchOff;
		private readonly List<Toggle> toggles = new List<Toggle>();

		public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

		internal void Register( Toggle toggle ) { if( !toggles.Contains( toggle ) ) toggles.Add( toggle ); }
		internal void Unregister( Toggle toggle ) { toggles.Remove( toggle ); }

		internal void NotifyToggleOn( Toggle toggle )
		{
			foreach( Toggle other in toggles.ToArray() )
				if( other != toggle ) other.isOn = false;
		}

		internal bool AnyOtherOn( Toggle toggle ) { return toggles.Exists( t => t != toggle && t.isOn ); }

		public bool AnyTogglesOn() { return toggles.Exists( t => t.isOn ); }
	}

	public class Slider : Selectable
	{
		public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] private Direction m_Direction = Direction.LeftToRight;
		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1f;
		[SerializeField] private bool m_WholeNumbers;
		[SerializeField] private float m_Value;

		public SliderEvent onValueChanged = new SliderEvent();

		public Direction direction { get { return m_Direction; } set { m_Direction = value; } }
		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set( m_Value ); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set( m_Value ); } }

		/// <summary>Clamped to minValue..maxValue (rounded with wholeNumbers); a change is told to the listeners.</summary>
		public float value { get { return m_Value; } set { Set( value ); } }

		public float normalizedValue
		{
			get { return Mathf.Approximately( m_MinValue, m_MaxValue ) ? 0f : Mathf.InverseLerp( m_MinValue, m_MaxValue, m_Value ); }
			set { Set( Mathf.Lerp( m_MinValue, m_MaxValue, value ) ); }
		}

		private void Set( float input )
		{
			float v = Mathf.Clamp( input, Mathf.Min( m_MinValue, m_MaxValue ), Mathf.Max( m_MinValue, m_MaxValue ) );
			if( m_WholeNumbers ) v = Mathf.Round( v );
			if( m_Value == v ) return;
			// No fill or handle rectangle is moved here, unlike Unity, which updates them whenever
			// the value changes.
			m_Value = v;
			onValueChanged.Invoke( v );
		}
	}
}
