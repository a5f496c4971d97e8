/*
 * Wraps a serialized AudioClip so callers can play it through the AudioController, which is done
 * by looking up the audio item configured for that clip. It keeps the AudioObject from the most
 * recent successful lookup so it can later be stopped, faded or checked for playback. Play and
 * IsValid both repeat the AudioControllerHelper lookup on every call. When the clip is missing or
 * not configured, Play logs and plays the item named "void" instead. It returns that object
 * without storing it, so StopLast and FadeOutLast still act on the last successful playback.
 */
using System;
using UnityEngine;

namespace Pelsara.Jalribex.Audio
{
    [Serializable]
    public class AudioItemReference
    {
        [SerializeField]
        private AudioClip audioClip;

        public AudioObject LastPlayedAudioObject => lastPlayedAudioObject;

        /// <summary>
        /// Set only by a successful lookup in Play and cleared only by StopLast; null until then.
        /// </summary>
        private AudioObject lastPlayedAudioObject;

        public AudioItemReference()
        {
        }

        /// <summary>
        /// The delay is passed to AudioController.Play along with the fixed arguments 1 and 0; the
        /// fallback path ignores it.
        /// </summary>
        public AudioObject Play(float delay = 0f)
        {
            if (audioClip == null)
            {
                Debug.LogWarning("Missing audio clip");
                return PlayVoidAudio();
            }

            var audioItem = AudioControllerHelper.FindAudioItemByAudioClip(audioClip);
            if (audioItem != null)
            {
                lastPlayedAudioObject = AudioController.Play(audioItem.Name, 1f, delay, 0f);
                return lastPlayedAudioObject;
            }

            Debug.LogErrorFormat("Could not find audio clip '{0}' in audio controller, please configure", audioClip.name);
            return PlayVoidAudio();
        }

        public void PlayIfNotPlaying()
        {
            // Plays when nothing has been recorded or the recorded object has finished; fallback
            // plays are never recorded, so after a failed lookup every call plays again.
            if (lastPlayedAudioObject == null || !lastPlayedAudioObject.IsPlaying())
            {
                Play();
            }
        }

        public void PlayIfValid()
        {
            if (IsValid)
            {
                Play();
            }
        }

        private AudioObject PlayVoidAudio()
        {
            return AudioController.Play("void");
        }

        public void StopLast()
        {
            if (lastPlayedAudioObject != null)
            {
                lastPlayedAudioObject.Stop();
                // Clearing the reference makes PlayIfNotPlaying treat this item as idle from now
                // on.
                lastPlayedAudioObject = null;
            }
        }

        public void FadeOutLast(float fadeOutTime)
        {
            if (lastPlayedAudioObject != null)
            {
                // Unlike StopLast, the reference is kept after starting the fade.
                lastPlayedAudioObject.FadeOut(fadeOutTime);
            }
        }

        public bool IsValid
        {
            get
            {
                if (audioClip == null)
                {
                    return false;
                }

                // Same lookup as Play, so true here means Play would find a configured item rather
                // than fall back.
                var audioItem = AudioControllerHelper.FindAudioItemByAudioClip(audioClip);
                if (audioItem == null)
                {
                    return false;
                }

                return true;
            }
        }

        public float Length
        {
            get
            {
                if (audioClip != null)
                {
                    return audioClip.length;
                }

                // Zero only for a missing clip; a clip not configured in the controller still
                // reports its length.
                return 0f;
            }
        }
    }
}
