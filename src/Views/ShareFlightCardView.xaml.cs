/*
 * Card view whose layout and content come from its XAML; the constructor only loads that markup.
 */
using Calnenor.SYROREL.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShareFlightCardView : ContentView
    {
        public ShareFlightCardView() {
            InitializeComponent();
        }
    }
}
