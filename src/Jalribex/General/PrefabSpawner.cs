/*
 * Keeps at most one instance of a prefab parented under this object. It spawns the instance on
 * Awake when autoSpawn is set, and replaces any existing instance on each Instantiate call. In
 * play mode it uses SimplePool spawn and despawn; in edit mode it creates and destroys objects
 * directly. The animated variants scale the instance in or out along Y.
 */
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Pooling;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;

namespace Pelsara.Jalribex.General
{
	public class PrefabSpawner : MonoBehaviour
	{
		[SerializeField]
		private GameObject prefab;
		/// <summary>
		/// Serialized so an instance created in edit mode remains tracked, and can be replaced or
		/// removed, after the scene reloads.
		/// </summary>
		[SerializeField, Hide]
		private GameObject instance;
		[SerializeField]
		private bool autoSpawn = true;

		public GameObject Prefab
		{
			get { return prefab; }
			set { prefab = value; }
		}

		public GameObject Instance { get { return instance; } }

		void Awake()
		{
			if( autoSpawn )
			{
				Instantiate();
			}
		}

		public GameObject Instantiate()
		{
			if( instance != null )
			{
				Remove();
			}

			if( prefab == null )
			{
				Debug.LogError( "Prefab is not set or missing", this );
				// Returns null when no prefab is set, which the generic overload passes on.
				return null;
			}

			if( Application.isPlaying )
			{
				instance = SimplePool.Spawn( prefab );
			}
			else
			{
				instance = Object.Instantiate( prefab );
			}
			
			// Passing false keeps the prefab's local position, rotation and scale relative to this
			// transform.
			instance.transform.SetParent( transform, false );
			
			return instance;
		}

		public T Instantiate< T >() where T : class
		{
			var instantiated = Instantiate();
			
			if( instantiated == null )
			{
				return null;
			}

			return instantiated.GetComponent< T >();
		}
		
		public void Remove()
		{
			if( instance == null )
			{
				return;
			}
			
			if( Application.isPlaying )
			{
				SimplePool.Despawn( instance );
			}
			else
			{
				DestroyImmediate( instance );
			}

			instance = null;
		}

		private void OnValidate()
		{
			if( prefab == null )
			{
				Debug.LogWarning( "Prefab is null", gameObject );
			}
		}

		public void InstantiateAnimated()
		{
			var newInstance = Instantiate();
			// The Y scale starts at zero so the tween grows the object from flat to full height.
			newInstance.transform.localScale = new Vector3( 1, 0, 1 );
			
			newInstance.transform.DoScaleInTweenY();
		}

		public void RemoveAnimated()
		{
			// Remove runs only when the scale-out tween completes, so the object stays visible
			// during the animation.
			Instance.transform.DoScaleOutTweenY().OnComplete( Remove );
		}
	}
}
