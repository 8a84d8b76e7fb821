/*
 * Popup page that hands the given SelectSeatViewModel to its inner traveller view as data context,
 * after InitializeComponent has created that view.
 */
using Calnenor.SYROREL.Core.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectTravellerPopup : PopupPage
    {

        public SelectTravellerPopup(SelectSeatViewModel viewModel)
        {
            InitializeComponent();

            selectTravellerView.DataContext = viewModel;
        }
    }
}
