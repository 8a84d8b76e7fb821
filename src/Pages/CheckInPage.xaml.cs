/*
 * Shows the check-in screen for CheckInViewModel as a tab that is not wrapped in its own
 * navigation page, with a light status bar and, on iOS, content kept within the safe area.
 */
using MvvmCross.Forms.Presenters.Attributes;
using Calnenor.SYROREL.Core.Enums;
using Calnenor.SYROREL.Core.ViewModels;
using Calnenor.SYROREL.UI.Types;
using Calnenor.SYROREL.UI.Views;
using Calnenor.SYROREL.UI.Views.Validated;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace Calnenor.SYROREL.UI.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[MvxTabbedPagePresentation(Position = TabbedPosition.Tab, WrapInNavigationPage = false)]

    public partial class CheckInPage : BaseContentPage<CheckInViewModel>
    {
        public CheckInPage()
        {
			InitializeComponent();
			Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, "");
        }

	    protected override StatusBarStyle PreferredStatusBarStyle()
	    {
		    return StatusBarStyle.Light;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Set each time the page appears, after the base handling; the iOS-specific setting
			// configures iOS only.
			On<iOS>().SetUseSafeArea(true);
		}

	
    }
}
