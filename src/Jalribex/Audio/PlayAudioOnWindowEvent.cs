/*
 * Plays an audio reference, with audioDelay, when a window raises the single lifecycle event whose
 * interface name is stored in playOnInterfaceName. Every callback passes its own interface type to
 * PlayIfInterfaceTypeMatches, which compares by short type name, so a name matching no interface
 * never plays. InterfaceNames builds the valid choices by reflection from the interfaces this
 * class implements. OnValidate checks the stored name against that list when the component is
 * validated.
 */
using System;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.UI.Loading;
using UnityEngine;

namespace Pelsara.Jalribex.Audio
{
    public class PlayAudioOnWindowEvent : MonoBehaviour,
        IOnWindowInitialized, IOnWindowShow, IOnWindowShown, IOnWindowFocus, IOnWindowUnfocus, IOnWindowHide, IOnWindowHidden,
        IOnWindowLoaded
    {
        [SerializeField]
        private AudioItemReference audioItemReference = default;

        [SerializeField]
        private float audioDelay = default;

        [SerializeField]
        private string playOnInterfaceName = default;

        /// <summary>
        /// Builds a new array on every access from the class's implemented interfaces, keeping only
        /// short names without namespaces.
        /// </summary>
        public static string[] InterfaceNames
        {
            get
            {
                var type = typeof(PlayAudioOnWindowEvent);
                var allInterfaces = type.GetInterfaces();
                var res = new string[allInterfaces.Length];
                for (int i = 0; i < allInterfaces.Length; i++)
                {
                    res[i] = allInterfaces[i].Name;
                }

                return res;
            }
        }

        private void OnValidate()
        {
            // A name left unset also finds no match and is logged.
            var index = Array.FindIndex(InterfaceNames, s => s == playOnInterfaceName);
            if (index == -1)
            {
                Debug.LogErrorFormat(this, "Unsupported interface '{0}'", playOnInterfaceName);
            }
        }

        public void OnWindowInitialized(Window window)
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowInitialized));
        }

        public void OnWindowShow()
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowShow));
        }

        public void OnWindowShown()
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowShown));
        }

        public void OnWindowFocus()
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowFocus));
        }

        public void OnWindowUnfocus()
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowUnfocus));
        }

        public void OnWindowHide()
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowHide));
        }

        public void OnWindowHidden()
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowHidden));
        }

        public void OnWindowLoaded()
        {
            PlayIfInterfaceTypeMatches(typeof(IOnWindowLoaded));
        }

        private void PlayIfInterfaceTypeMatches(Type interfaceType)
        {
            // The comparison is ordinal and case-sensitive; e.g. "IOnWindowShown" matches only the
            // OnWindowShown callback.
            if (playOnInterfaceName == interfaceType.Name)
            {
                audioItemReference.Play(audioDelay);
            }
        }
    }
}
