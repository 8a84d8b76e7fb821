/*
 * Tabbed menu page for MenuViewModel, shown as a tab without a navigation wrapper; it sets the
 * back-button title, asks for a light status bar and enables the iOS safe area on each appearance.
 */
using MvvmCross.Forms.Presenters.Attributes;
using Calnenor.SYROREL.Core.ViewModels;
using Calnenor.SYROREL.UI.Types;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxTabbedPagePresentation(
        TabbedPosition.Tab,
        WrapInNavigationPage = false
    )]
    public partial class MenuPage : BaseContentPage<MenuViewModel>
    {
        public MenuPage()
        {
            InitializeComponent();

            // This title is used by the back button of pages pushed on top of this one.
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, "");
            SetPageStyle();
        }

        protected override StatusBarStyle PreferredStatusBarStyle()
        {
            return StatusBarStyle.Light;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler on every appearance; on iOS it insets content clear of
            // the notch and home indicator.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }
    }
}
