/*
 * Popup page that hands the caller's sharing view model to its inner traveller-selection view.
 */
using Calnenor.SYROREL.Core.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectShareTravellersPopup : PopupPage
    {
        public SelectShareTravellersPopup(ICanShare viewModel)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates this named view.
            selectShareTravellersView.DataContext = viewModel;
        }
    }
}
