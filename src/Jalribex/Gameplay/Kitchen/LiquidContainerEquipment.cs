using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using Pelsara.Jalribex.Timers;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	/// <summary>
	/// An appliance that holds liquid and loose contents (mixer, processor, whisking bowl). Once
	/// started it runs on a persistent timer, reporting its progress to the subclass each frame,
	/// and its slot waits to be turned off when the timer ends.
	/// </summary>
	[RequireComponent( typeof( LiquidContainerController ) )]
	public abstract class LiquidContainerEquipment : ShowableEquipment
	{
		protected const string SHADER_PROPERTY_SPEED = "_Speed";

		[SerializeField]
		protected Transform contents;

		[SerializeField]
		[Tooltip( "Degrees per second the running device turns" )]
		private float rotationSpeed = 360f;

		[SerializeField]
		private AudioItemReference mixingAudio;

		protected LiquidContainerController liquidContainerController;
		protected EquipmentBowlController equipmentBowlController;

		private Routine deviceRoutine;

		private readonly List<GameObject> addedContents = new List<GameObject>();

		/// <summary>
		/// Swapped by equipment upgrades, whose models bring their own contents transform.
		/// </summary>
		public Transform Contents
		{
			get { return contents; }
			set { contents = value; }
		}

		protected override void Awake()
		{
			base.Awake();
			liquidContainerController = GetComponent<LiquidContainerController>();
			equipmentBowlController = GetComponent<EquipmentBowlController>();
		}

		/// <summary>
		/// progress is the timer's normalized time; yRotation the device's turn in degrees.
		/// </summary>
		protected abstract void SetProgression( float progress, float yRotation );

		/// <summary>
		/// The container gets its own copy, so tweens on it leave the shared asset alone.
		/// </summary>
		public void SetContentMaterial( Material material )
		{
			liquidContainerController.LiquidMaterial = new Material( material );
		}

		/// <summary>
		/// Empties the liquid and removes every object added to the contents.
		/// </summary>
		public virtual void ResetContents()
		{
			liquidContainerController.ResetContents();

			for( int i = 0; i < addedContents.Count; i++ )
			{
				if( addedContents[i] != null )
				{
					Destroy( addedContents[i] );
				}
			}
			addedContents.Clear();
		}

		public void AddVolume( Volume volume )
		{
			liquidContainerController.AddVolume( volume );
		}

		public void AddToContents( GameObject contentObject )
		{
			contentObject.transform.SetParent( contents );
			addedContents.Add( contentObject );
		}

		/// <summary>
		/// Hands the timer to the slot (which then waits for turn off when it ends) and runs the
		/// device until the timer finishes. isRestoring replays the slot's turn on after a load.
		/// </summary>
		public virtual IEnumerator StartDevice( PersistentTimer timer, bool isRestoring )
		{
			EquipmentSlot.SetTurnOffTimer( timer, isRestoring );
			liquidContainerController.LiquidMaterial.SetFloat( SHADER_PROPERTY_SPEED, 1 );
			StartMixingSound();

			if( deviceRoutine != null )
			{
				deviceRoutine.Stop();
			}
			deviceRoutine = Routine.Start( RunDeviceEnumerator( timer ) );
			yield return null;
		}

		private IEnumerator RunDeviceEnumerator( PersistentTimer timer )
		{
			float yRotation = 0;
			while( !timer.IsFinished )
			{
				yRotation = Mathf.Repeat( yRotation + rotationSpeed * Time.deltaTime, 360f );
				SetProgression( timer.NormalizedTime, yRotation );
				yield return null;
			}
			SetProgression( 1f, yRotation );
			StopMixingSound();
			deviceRoutine = null;
		}

		public virtual IEnumerator StopDevice()
		{
			if( deviceRoutine != null )
			{
				deviceRoutine.Stop();
				deviceRoutine = null;
			}
			liquidContainerController.LiquidMaterial.SetFloat( SHADER_PROPERTY_SPEED, 0 );
			StopMixingSound();
			yield return null;
		}

		/// <summary>
		/// The player leaves the running device: it keeps going on its timer, silently.
		/// </summary>
		public void SuspendMixing()
		{
			StopMixingSound();
		}

		public void StartMixingSound()
		{
			mixingAudio.PlayIfNotPlaying();
		}

		protected void StopMixingSound()
		{
			mixingAudio.StopLast();
		}
	}
}
