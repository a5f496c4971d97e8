/*
 * Shows one table item's model at this object's position, spawning it from a pool and optionally
 * tweening it in or out along Y. The current visual and item are tracked, so a repeat request for
 * the same item is ignored. The old visual is returned to the pool before a new one is spawned.
 */
using UnityEngine;

using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Pooling;
using Pelsara.Jalribex.UI.UIKit;

namespace Pelsara.Jalribex.TableVisuals
{
	using DG.Tweening;

	public class TableItemVisualizer : MonoBehaviour
	{
		[SerializeField]
		private TableItemCategory category;
		
		private GameObject visual;

		private TableItem tableItem;
		
		#region Public methods
		public string GetCategoryGuid()
		{
			return this.category.Items.EnumGuid;
		}
		
		public void Visualize( ResourcePooledGameObject resourceGameObject, int delay, bool animated )
		{
			GameObject newVisual = resourceGameObject.Get();
			if( this.visual != null )
			{
				// Tweens are killed before despawning so that no tween keeps running on the object
				// once it is back in the pool.
				this.visual.transform.DOKill();
				SimplePool.Despawn( this.visual );
			}

			this.visual = SimplePool.Spawn( newVisual, this.transform );
			this.visual.transform.ResetLocal();

			if( animated )
			{
				// The visual starts inactive, and its transform is handed to the scale-in tween
				// together with the delay.
				this.visual.gameObject.SetActive( false );
				UiKitConfiguration.DoScaleInTweenY( this.visual.transform, delay, true );
			}
		}
		
		/// <summary>
		/// Only the item is compared, so a call with the same item and a different prefabIndex does
		/// nothing. The count argument is passed on as the delay.
		/// </summary>
		public void Visualize( TableItem targetTableItem, int prefabIndex, int count, bool animated  )
		{
			// Don't bother if same item as already visualizing
			if( this.tableItem == targetTableItem )
			{
				return;
			}
			
			this.tableItem = targetTableItem;
			this.Visualize(  this.tableItem.ResourcePrefabs[prefabIndex], count, animated );
		}

		public void Hide( int delay, bool animated )
		{
			if( this.visual != null )
			{
				if( animated )
				{
					this.tableItem = null;
					// Clear runs when the tween completes. If Clear or a new Visualize kills the
					// tween first, this callback never runs.
					UiKitConfiguration.DoScaleOutTweenY( this.visual.transform, delay, false ).OnComplete( () =>
					{
						Clear();
					} );

					this.tableItem = null;
				}
				else
				{
					Clear();
				}
			}
		}

		public void Clear()
		{
			this.tableItem = null;
			if( this.visual != null )
			{
				this.visual.transform.DOKill();
				// Scale is reset because a scale tween may have been stopped midway, and the
				// pooled object is reused as it is.
				this.visual.transform.localScale = new Vector3( 1, 1, 1 );
				SimplePool.Despawn( this.visual );
				this.visual = null;
			}
		}
		
		#endregion 
	}
}
