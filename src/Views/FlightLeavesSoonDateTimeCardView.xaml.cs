/*
 * Code-behind for a Xamarin.Forms view whose content is declared in XAML.
 */
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class FlightLeavesSoonDateTimeCardView : ContentView
    {
        public FlightLeavesSoonDateTimeCardView()
        {
            // Loads the XAML-declared child controls into this view.
            InitializeComponent();
        }
    }
}
