/*
 * Code-behind for the find-booking page, bound to FindBookingViewModel and presented wrapped in a
 * navigation page.
 */
using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class FindBookingPage : BaseContentPage<FindBookingViewModel>
    {
        public FindBookingPage()
        {
            InitializeComponent();
        }
    }
}
