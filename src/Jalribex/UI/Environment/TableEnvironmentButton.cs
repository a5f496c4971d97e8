using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Tutorial;

namespace Pelsara.Jalribex.UI.Environment
{
    /// <summary>
    /// The dinner table in the kitchen: a tap opens the table customization window. Until the
    /// tutorial has been played the tap works only while a tutorial step allows it.
    /// </summary>
    public class TableEnvironmentButton : EnvironmentButton
    {
        bool allowClickInTutorial = false;

        public bool AllowClickInTutorial { get => allowClickInTutorial; }

        public void SetAllowClickInTutorial(bool value)
        {
            allowClickInTutorial = value;
        }

        public override void OnClicked()
        {
            if (!TutorialSystem.Instance.HasPlayedTutorial() && !allowClickInTutorial)
            {
                return;
            }

            base.OnClicked();
            WindowID.Main.TableCustomization.GetWindow().Open();
        }
    }
}
