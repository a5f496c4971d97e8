/*
 * Plays the serialized audio reference each time the Button on the same GameObject is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Audio
{
    [RequireComponent(typeof(Button))]
    public class PlayAudioOnButtonClick : MonoBehaviour
    {
        [SerializeField]
        private AudioItemReference audioItemReference;

        private Button button;

        public PlayAudioOnButtonClick()
        {
        }

        private void Awake()
        {
            // The listener is added only while button is unset, so it is registered once per
            // component.
            if (button == null)
            {
                button = GetComponent<Button>();
                button.onClick.AddListener(Play);
            }
        }

        private void Play()
        {
            audioItemReference.Play();
        }
    }
}
