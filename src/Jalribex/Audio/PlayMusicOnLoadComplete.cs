/*
 * Starts the music reference the first time the game's FinishLoadingTransition ends after Start.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Audio
{
    public class PlayMusicOnLoadComplete : MonoBehaviour
    {
        [SerializeField]
        private AudioItemReference musicAudio;

        public PlayMusicOnLoadComplete()
        {
        }

        private void Start()
        {
            StateMachine.Transition<StateMachine.Game.FinishLoadingTransition>.OnEndTransitionEvent += FinishedLoading;
        }

        private void FinishedLoading()
        {
            // Removing the handler first makes the music start at most once per component, so
            // later transitions don't replay it.
            StateMachine.Transition<StateMachine.Game.FinishLoadingTransition>.OnEndTransitionEvent -= FinishedLoading;
            this.musicAudio.Play();
        }
    }
}
