/*
 * Opens the tutorial outro window when clicked, but only after SetAllowClickInTutorial(true) has
 * been called. Start waits for dependencies before calling Initialize.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.UI.Environment
{
    public class DoorEnvironmentButton : EnvironmentButton
    {
        /// <summary>
        /// Starts false, so every click is ignored until this flag is set.
        /// </summary>
        bool allowClickInTutorial = false;

        public bool AllowClickInTutorial { get => allowClickInTutorial; }

        public void SetAllowClickInTutorial(bool value)
        {
            allowClickInTutorial = value;
        }

        protected override void Start()
        {
            base.Start();

            this.WaitForDependencies(Initialize);
        }

        void Initialize()
        {
        }

        public override void OnClicked()
        {
            if (!allowClickInTutorial)
            {
                return;
            }

            WindowID.Main.TutorialOutro.GetWindow().Open();
        }
    }
}
