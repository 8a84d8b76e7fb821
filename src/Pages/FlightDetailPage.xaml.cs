/*
 * Code-behind for the flight detail page, bound to FlightDetailViewModel and presented wrapped in
 * a navigation page.
 */
using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class FlightDetailPage : BaseContentPage<FlightDetailViewModel>
    {
        public FlightDetailPage()
        {
            InitializeComponent();
        }
    }
}
