/*
 * Runs the pasta machine prop for the pasta minigame. It slides a plate in, drops the dough, and
 * turns the handle and both blades to follow a touched point. As progress rises it crossfades two
 * material instances through the "_Fade" shader value, shakes the pasta strips and emits
 * particles. Finally it carries the strips on the plate to a presentation pose and then off
 * screen. ShowPastaAndPlateEnumerator has to run before MovePastaStripsToUserEnumerator, because
 * that method uses the plate it spawns. ResetProgress and SetProgress share the two materials, and
 * each clears the other's pending fades.
 */
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Kitchen;
using System.Collections;
using DG.Tweening;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Framework.Routines;

namespace Pelsara.Jalribex.Gameplay.Minigames.PastaMaking
{
    public class PastaMachine : ShowableEquipment
    {
        private const string FADE_PARAMETER = "_Fade";
        private const string SHAKE_ANIMATOR_BOOL = "Shake";

        [SerializeField] private Transform pivotHandle;
        [SerializeField] private Transform innerBlade;
        [SerializeField] private Transform outerBlade;
        [SerializeField] private MeshRenderer pastaRenderer;
        [SerializeField] private Renderer pastaStripsRenderer;
        [SerializeField] private Animator pastaStripsAnimator;
        [SerializeField] private BoxCollider touchCollider;
        [SerializeField] private PrefabSpawner plateSpawner;
        [SerializeField] private Transform presentationTransform;
        [SerializeField] private Transform plateOutOfScreenTransform;
        /// <summary>
        /// Progress fraction above which each SetProgress call also emits pasta particles.
        /// </summary>
        [SerializeField] private float playParticlesAfterProgress = 0.6f;

        [SerializeField, Tooltip("All particle system under this transform will be used and controlled in the same way")]
        private Transform particleSystemsTransform;

        /// <summary>
        /// Filled in Awake from the components under particleSystemsTransform, and all of them emit
        /// together.
        /// </summary>
        private ParticleSystem[] pastaParticleSystems;

        public Transform PivotHandle { get { return pivotHandle; } }
        public override LocationID LocationID { get { return EquipmentID.PastaMachine; } }

        private Material pastaMaterialOut;
        private Material pastaMaterialIn;

        private GameObject plate;

        private Routine turnShakeAnimationOffRoutine;

        protected override void Awake()
        {
            base.Awake();
            // Accessing Renderer.material gives this renderer its own material instance, so the
            // fades below do not touch the shared asset. These must be assigned before
            // ResetProgress runs.
            pastaMaterialOut = pastaRenderer.material;
            pastaMaterialIn = pastaStripsRenderer.material;
            ResetProgress();
            HidePasta();
            DisableInput();

            // GetComponentsInChildren also returns a system on particleSystemsTransform itself,
            // and by default skips inactive objects.
            pastaParticleSystems = particleSystemsTransform.GetComponentsInChildren<ParticleSystem>();
        }

        public void EnableInput()
        {
            touchCollider.gameObject.SetActive(true);
        }

        public void DisableInput()
        {
            touchCollider.gameObject.SetActive(false);
        }

        /// <summary>
        /// Local X at which a new plate appears before sliding to 0.
        /// </summary>
        private const float PLATE_OUT_OF_SCREEN_POSX = -0.5f;

        public IEnumerator ShowPastaAndPlateEnumerator()
        {
            ResetProgress();
            pastaRenderer.gameObject.SetActive(true);
            pastaStripsRenderer.gameObject.SetActive(true);
            // The dough starts 0.4 units above its rest spot and is moved down to 0 below. The
            // plate slide runs alongside and is not waited on.
            pastaRenderer.transform.localPosition = Vector3.up * 0.4f;

            plate = plateSpawner.Instantiate();
            plate.transform.localPosition = new Vector3(PLATE_OUT_OF_SCREEN_POSX, 0f, 0f);
            plate.transform.DOLocalMoveX(0f, 0.5f);
            yield return pastaRenderer.transform.DOLocalMoveY(0f, 0.5f);
        }

        private void HidePasta()
        {
            pastaRenderer.gameObject.SetActive(false);
            pastaStripsRenderer.gameObject.SetActive(false);
        }

        public void SetHandleRotationToMatchPoint(Vector3 point)
        {
            // Removes the part of the pivot-to-point vector along the handle's right axis, leaving
            // its projection onto the plane the handle turns in.
            Vector3 handleToCurrentPoint = point - pivotHandle.position;
            Vector3 forwardToCurrentPoint = pivotHandle.right * Vector3.Dot(handleToCurrentPoint, pivotHandle.right);
            handleToCurrentPoint -= forwardToCurrentPoint;
            // Unsigned angle from straight down, between 0 and 180. A point directly below the
            // pivot gives 0, the rest pose.
            float angleInDegrees = Vector3.Angle(Vector3.down, handleToCurrentPoint);
            // The sign depends on which side of the machine's forward axis the point lies. A point
            // in front gives a negative X rotation, so the handle follows the finger on both
            // sides.
            int handleXSign = (Vector3.Dot(transform.forward, handleToCurrentPoint) < 0f) ? 1 : -1;
            float rotationX = angleInDegrees * handleXSign;
            Quaternion betweenBladesRotation = Quaternion.Euler(rotationX, 0f, 0f);
            pivotHandle.transform.localRotation = betweenBladesRotation;
            innerBlade.localRotation = betweenBladesRotation;
            // The outer blade turns by the opposite angle, so the two blades counter-rotate.
            outerBlade.localRotation = Quaternion.Euler(-rotationX, 0f, 0f);
        }

        private void ResetProgress()
        {
            // Pending fades are killed so a running tween cannot overwrite the reset values.
            pastaMaterialOut.DOKill();
            pastaMaterialIn.DOKill();

            // Fade 1 on the dough and 0 on the strips shows the unrolled state.
            pastaMaterialOut.SetFloat(FADE_PARAMETER, 1f);
            pastaMaterialIn.SetFloat(FADE_PARAMETER, 0f);
        }

        public void SetProgress(float progress)
        {
            pastaMaterialOut.DOKill();
            pastaMaterialIn.DOKill();

            // Crossfades over half a second, for example progress 0.5 eases the dough to 0.5 and
            // the strips to 0.5. Earlier tweens are killed so rapid calls retarget instead of
            // piling up.
            pastaMaterialOut.DOFloat(1f - progress, FADE_PARAMETER, 0.5f);
            pastaMaterialIn.DOFloat(progress, FADE_PARAMETER, 0.5f);

            if(progress > playParticlesAfterProgress)
            {
                EmitPastaParticles();
            }

            pastaStripsAnimator.SetBool(SHAKE_ANIMATOR_BOOL, true);

            // Restarting the 0.25 s timer on every call keeps the strips shaking while calls keep
            // coming. Shaking stops a quarter second after the last call.
            if (turnShakeAnimationOffRoutine != null)
            {
                turnShakeAnimationOffRoutine.Stop();
            }

            turnShakeAnimationOffRoutine = Routine.WaitForSeconds(0.25f, TurnShakeAnimationOff);
        }

        private void TurnShakeAnimationOff()
        {
            pastaStripsAnimator.SetBool(SHAKE_ANIMATOR_BOOL, false);
            turnShakeAnimationOffRoutine = null;
        }

        public IEnumerator MovePastaStripsToUserEnumerator()
        {
            yield return new WaitForSeconds(0.25f);
            // The strips are parented to the plate so they travel with it, then restored to their
            // original parent and local pose afterwards.
            var pastaStripsBoneParent = pastaStripsAnimator.transform.parent;
            pastaStripsAnimator.transform.SetParent(plate.transform);
            plate.transform.DORotateQuaternion(presentationTransform.rotation, 0.5f);
            // The plate rotates and moves to the presentation pose together, but only the move is
            // waited on. It then pauses half a second before leaving.
            yield return plate.transform.DOMove(presentationTransform, 0.5f).WaitForCompletionEnumerator();
            yield return new WaitForSeconds(0.5f);

            yield return plate.transform.DOMove(plateOutOfScreenTransform, 0.5f)
                .WaitForCompletionEnumerator();

            pastaStripsAnimator.transform.SetParent(pastaStripsBoneParent);
            pastaStripsAnimator.transform.ResetLocal();

            // The plate goes back through its spawner and the field is cleared, so a new run needs
            // ShowPastaAndPlateEnumerator again.
            plateSpawner.Remove();
            plate = null;

            HidePasta();
        }

        private void EmitPastaParticles()
        {
            for (int i = 0; i < pastaParticleSystems.Length; i++)
            {
                // One particle per system per call, so the emission rate follows how often
                // SetProgress is called.
                pastaParticleSystems[i].Emit(1);
            }
        }
    }
}
