using XF.Material.Forms.UI;

namespace Calnenor.SYROREL.UI.Views
{
    public class MaterialMenu : MaterialMenuButton
    {
        // Opens the menu exactly as a tap on the button does.
        public void Click()
        {
            SendClicked();
        }
    }
}
