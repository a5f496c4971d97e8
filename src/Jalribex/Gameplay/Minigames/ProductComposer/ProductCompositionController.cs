using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	/// <summary>
	/// The animation prefab of a composited product: for each input a step that puts it into the
	/// container (a pan, the mixer, a processor...). Spawned from the pool for a minigame, it
	/// parents itself to the container, plays its steps and keeps what they added as contents.
	/// </summary>
	public abstract class ProductCompositionController : MonoBehaviour, IOnSpawn, IOnDespawn
	{
		[Serializable]
		public class ProductStep
		{
			public InputProduct product;
			public StepComposer stepComposer;
		}

		[SerializeField]
		private List<ProductStep> steps = new List<ProductStep>();

		private readonly List<GameObject> contents = new List<GameObject>();

		public int ProductCount { get { return steps.Count; } }

		public AlternatePositions AlternatePositions { get { return GetAlternatePositions(); } }

		/// <summary>
		/// What the steps have added to the container so far.
		/// </summary>
		public IList<GameObject> Contents { get { return contents; } }

		public InputProduct GetProductAt( int index )
		{
			return steps[index].product;
		}

		public bool HasProduct( InputProduct product )
		{
			return steps.Exists( step => step.product == product );
		}

		/// <summary>
		/// A product without a step yet; its step is set in the prefab.
		/// </summary>
		public void Add( InputProduct product )
		{
			steps.Add( new ProductStep { product = product } );
		}

		public virtual void OnSpawn()
		{
			contents.Clear();
			Transform parent = GetTransformToParentTo();
			if ( parent != null )
			{
				transform.SetParent( parent, false );
				transform.localPosition = Vector3.zero;
				transform.localRotation = Quaternion.identity;
			}
		}

		public virtual void OnDespawn()
		{
			for ( int i = 0; i < contents.Count; i++ )
			{
				if ( contents[i] != null )
				{
					contents[i].SetActive( false );
				}
			}
			contents.Clear();
		}

		/// <summary>
		/// Run as a play begins, not at spawn: the subclasses build the container visual the
		/// alternate positions sit on after the base OnSpawn.
		/// </summary>
		private void ResetSteps()
		{
			AlternatePositions positions = GetAlternatePositions();
			if ( positions != null )
			{
				positions.Initialize();
			}
			for ( int i = 0; i < steps.Count; i++ )
			{
				if ( steps[i].stepComposer != null )
				{
					steps[i].stepComposer.Initialize( this );
					steps[i].stepComposer.Reset( false );
				}
			}
		}

		/// <summary>
		/// The container this composition sits in; null leaves it where it is.
		/// </summary>
		public virtual Transform GetTransformToParentTo()
		{
			return null;
		}

		/// <summary>
		/// The location of the equipment used, when there is one.
		/// </summary>
		public virtual LocationID GetEquipmentLocationID()
		{
			return null;
		}

		public virtual IEnumerator IntroEnumerator()
		{
			yield break;
		}

		public virtual IEnumerator EndEnumerator()
		{
			yield break;
		}

		public abstract void AddVolume( Volume volume );

		/// <summary>
		/// Blends a float of the contents' materials from startValue to endValue.
		/// </summary>
		public virtual void BlendMaterialProperty( string propertyName, float startValue, float endValue, float duration )
		{
			List<Renderer> renderers = new List<Renderer>();
			for ( int i = 0; i < contents.Count; i++ )
			{
				renderers.AddRange( contents[i].GetComponentsInChildren<Renderer>() );
			}
			DOTween.To( value =>
			{
				for ( int i = 0; i < renderers.Count; i++ )
				{
					renderers[i].material.SetFloat( propertyName, value );
				}
			}, startValue, endValue, duration );
		}

		protected abstract AlternatePositions GetAlternatePositions();

		protected virtual void SetParentOfContent( GameObject contentObject )
		{
			Transform parent = GetTransformToParentTo();
			contentObject.transform.SetParent( parent != null ? parent : transform, true );
		}

		public void AddGameObjectToContents( GameObject contentObject )
		{
			contents.Add( contentObject );
			SetParentOfContent( contentObject );
		}

		/// <summary>
		/// The intro, each step in turn, then the end.
		/// </summary>
		public IEnumerator PlayEnumerator()
		{
			ResetSteps();
			yield return IntroEnumerator();
			for ( int i = 0; i < steps.Count; i++ )
			{
				if ( steps[i].stepComposer != null && steps[i].stepComposer.IsValid() )
				{
					yield return steps[i].stepComposer.PlayEnumerator();
				}
			}
			CompleteProduct();
			yield return EndEnumerator();
		}

		/// <summary>
		/// The intro, all steps at once, then the end: the whole product goes in as fast as its
		/// longest step.
		/// </summary>
		public IEnumerator PlayFastEnumerator()
		{
			ResetSteps();
			yield return IntroEnumerator();
			yield return PlayStepsTogetherEnumerator();
			yield return EndEnumerator();
		}

		/// <summary>
		/// Puts the contents back into the container of a step that was in progress, without the
		/// intro and end.
		/// </summary>
		public IEnumerator RestoreEnumerator()
		{
			ResetSteps();
			yield return PlayStepsTogetherEnumerator();
		}

		private IEnumerator PlayStepsTogetherEnumerator()
		{
			List<Routine> routines = new List<Routine>();
			for ( int i = 0; i < steps.Count; i++ )
			{
				if ( steps[i].stepComposer != null && steps[i].stepComposer.IsValid() )
				{
					routines.Add( Routine.Start( steps[i].stepComposer.PlayEnumerator() ) );
				}
			}
			while ( routines.Exists( routine => !routine.Ended ) )
			{
				yield return null;
			}
			CompleteProduct();
		}

		private void CompleteProduct()
		{
			foreach ( IOnProductComplete listener in GetComponentsInChildren<IOnProductComplete>( true ) )
			{
				listener.OnProductComplete( this );
			}
		}
	}
}
