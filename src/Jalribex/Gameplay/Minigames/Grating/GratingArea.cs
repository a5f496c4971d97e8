using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Grating
{
	/// <summary>
	/// The grating spot of the kitchen: the grater the product is rubbed on, the particles that fall from it and the
	/// pile of grated product that grows under it, beside the pile of products waiting.
	/// </summary>
	public class GratingArea : LocationReporter<GratingArea>
	{
		public override LocationID LocationID
		{
			get
			{
				return LocationID.GratingLocationIDs.GratingArea;
			}
		}

		protected override GratingArea Component
		{
			get
			{
				return this;
			}
		}

		[SerializeField]
		private Transform ingredientPosition;

		[SerializeField]
		private ParticleSystem gratingParticles;

		/// <summary>
		/// The particles' renderer, tinted in the product's particle colour.
		/// </summary>
		[SerializeField]
		private Renderer particlesRenderer;

		[SerializeField]
		private Renderer gratedPile;

		[SerializeField]
		private ProductPositionController productPositionController;

		/// <summary>
		/// Where the product is held against the grater.
		/// </summary>
		public Transform IngredientPosition
		{
			get
			{
				return ingredientPosition;
			}
		}

		public ProductPositionController ProductPositionController
		{
			get
			{
				return productPositionController;
			}
		}

		/// <summary>
		/// One stroke over the grater: a burst of particles of the product's colour.
		/// </summary>
		public void EmitParticles( Color color, int count )
		{
			particlesRenderer.material.color = color;
			gratingParticles.Emit( count );
		}

		/// <summary>
		/// The grated pile at a fraction of its full size, in the product's pile colour; hidden at zero.
		/// </summary>
		public void SetPile( Color color, float fraction )
		{
			gratedPile.gameObject.SetActive( fraction > 0f );
			gratedPile.material.color = color;
			gratedPile.transform.localScale = Vector3.one * fraction;
		}
	}
}
