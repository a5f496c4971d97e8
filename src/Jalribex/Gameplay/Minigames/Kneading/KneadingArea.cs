/*
 * Scene marker registered under the kneading-area location ID, exposing the transform under which
 * the kneading minigame parents its spawned dough.
 */
using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Kneading
{
    public class KneadingArea : LocationReporter<KneadingArea>
    {
        [SerializeField]
        private Transform doughTransform = default;




        public Transform DoughTransform => doughTransform;

        public override LocationID LocationID => LocationID.KneadingLocationIDs.KneadingArea;


        protected override KneadingArea Component => this;
    }
}
