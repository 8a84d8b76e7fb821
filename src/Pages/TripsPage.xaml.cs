/*
 * Tab page for trips that hands its XAML refresh control to the refreshable base page and routes
 * taps through a material menu to the view model's main menu command.
 */
using System;
using MvvmCross.Forms.Presenters.Attributes;
using Calnenor.SYROREL.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxTabbedPagePresentation(Position = TabbedPosition.Tab, WrapInNavigationPage = false)]
    public partial class TripsPage : RefreshableContentPage<TripsViewModel>
    {
        public TripsPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the named control that this hands to
            // the base page.
            base.PullToRefresh = PullToRefresh;
            
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        protected override Types.StatusBarStyle PreferredStatusBarStyle()
        {
            return Types.StatusBarStyle.Light;
        }

        private void Handle_Tapped(object sender, EventArgs e)
        {
            MaterialMenu.Click();
        }

        void Handle_MenuSelected(object sender, XF.Material.Forms.UI.MenuSelectedEventArgs e)
        {
            // The event's index picks the matching entry in Choices, which becomes the command
            // parameter.
            var selectedItem = MaterialMenu.Choices[e.Result.Index];
            ViewModel.MainMenuCommand.Execute(selectedItem);
        }
    }
}
