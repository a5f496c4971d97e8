namespace Pelsara.Jalribex.UI.Windows
{
    using Framework.UserInterface;

    /// <summary>
    /// A window of the kitchen's sections (navigation, home, quests...); the ids are the
    /// KitchenSectionWindowIDs asset's items, so NormalWindowID.Navigation is WindowID.Main.Navigation.
    /// They open on the default layer.
    /// </summary>
    public class NormalWindowID : WindowID
    {
        public static WindowID Navigation
        {
            get { return Main.Navigation; }
        }
    }
}
