/*
 * Contact page that MvvmCross shows wrapped in a navigation page, typed to ContactUsViewModel
 * through its generic base.
 */
using MvvmCross.Forms.Presenters.Attributes;
using Calnenor.SYROREL.Core.ViewModels;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    public partial class ContactUsPage : BaseContentPage<ContactUsViewModel>
    {
        public ContactUsPage()
        {
            // Loads the page's XAML-declared layout.
            InitializeComponent();
        }
    }
}
