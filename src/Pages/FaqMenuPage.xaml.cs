/*
 * MvvmCross content page for FaqMenuViewModel, presented inside a navigation page, with its XAML
 * compiled at build time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using Calnenor.SYROREL.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxContentPagePresentation(WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaqMenuPage : BaseContentPage<FaqMenuViewModel>
    {
        public FaqMenuPage()
        {
            // Builds the XAML-defined controls, which must exist before any code uses them.
            InitializeComponent();
        }
    }
}
