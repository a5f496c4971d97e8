using Pelsara.Framework.UserInterface;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Tutorial
{
    /// <summary>
    /// The full-screen card that opens and ends the tutorial. Step 1 shows its intro and closes it
    /// itself once the opening dialog is done; step 10 shows its outro and waits for the player to
    /// close it with continue.
    /// </summary>
    public class TutorialOutroWindow : Window
    {
        [SerializeField]
        private GameObject introContent;

        [SerializeField]
        private GameObject outroContent;

        [SerializeField]
        private Button continueButton;

        public void ShowIntro()
        {
            introContent.SetActive(true);
            outroContent.SetActive(false);
            continueButton.gameObject.SetActive(false);
        }

        public void ShowOutro()
        {
            introContent.SetActive(false);
            outroContent.SetActive(true);
            continueButton.gameObject.SetActive(true);
            continueButton.onClick.RemoveAllListeners();
            continueButton.onClick.AddListener(OnClickContinue);
        }

        private void OnClickContinue()
        {
            continueButton.onClick.RemoveAllListeners();
            Close();
        }
    }
}
