/*
 * Describes a grated single-input product for the grating minigame. It carries two inspector
 * colors, one for particles and one for the pile, and both are white by default.
 */
using System;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Minigames.Grating
{
    [Serializable]
    public class GratedProduct : SingleInputProduct
    {
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name loading into
        /// particleColor.
        /// </summary>
        [SerializeField, FormerlySerializedAs("color")]
        private Color particleColor = Color.white;

        [SerializeField]
        private Color pileColor = Color.white;

        public Color ParticleColor { get { return particleColor; } }
        public Color PileColor { get { return pileColor; } }

        public override MinigameID MinigameID { get { return MinigameID.Grating; } }
    }
}
