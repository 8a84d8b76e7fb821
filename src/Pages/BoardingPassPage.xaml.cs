/*
 * Code-behind for the boarding pass page, bound to BoardingPassViewModel and presented wrapped in
 * a navigation page.
 */
using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class BoardingPassPage : BaseContentPage<BoardingPassViewModel>
    {
        public BoardingPassPage()
        {
            InitializeComponent();
        }
    }
}
