/*
 * Check-in success page, wrapped in a navigation page by MvvmCross; its share button opens a popup
 * over the page that receives the page's view model.
 */
using System;
using MvvmCross.Forms.Presenters.Attributes;
using Calnenor.SYROREL.UI.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class CheckInSuccessPage : BaseContentPage<Calnenor.SYROREL.Core.ViewModels.CheckInSuccessViewModel>
    {
        public CheckInSuccessPage()
        {
            InitializeComponent();
            // An empty back-button title means pages pushed from this one show no text beside
            // their back arrow.
            NavigationPage.SetBackButtonTitle(this, "");
        }

        async void Share_Clicked(object sender, EventArgs e)
        {
           // The popup shares this page's view model rather than getting its own.
           await PopupNavigation.Instance.PushAsync(new SelectShareTravellersPopup(ViewModel));
        }
    }
}
