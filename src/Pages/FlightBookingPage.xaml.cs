/*
 * Xamarin.Forms page for FlightBookingViewModel, shown by MvvmCross inside a navigation page, with
 * its XAML compiled at build time.
 */
using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxContentPagePresentationAttribute(WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlightBookingPage : BaseContentPage<FlightBookingViewModel>
    {
        public FlightBookingPage()
        {
            // Builds the controls declared in the page's compiled XAML.
            InitializeComponent();
        }
    }
}
