/*
 * Code-behind for a Xamarin.Forms view whose tap handler closes its parent popup page.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectTravellerView
    {
        public SelectTravellerView()
        {
            InitializeComponent();
            // An empty title means pages pushed on top of this one show a back button with no
            // text.
            NavigationPage.SetBackButtonTitle(this, "");
        }

        async void Handle_Tapped(object sender, EventArgs e)
        {
            // The tap does nothing unless the direct parent is a SelectTravellerPopup.
            if (Parent is SelectTravellerPopup popup)
            {
                await PopupNavigation.Instance.RemovePageAsync(popup);
            }
        }
    }
}
