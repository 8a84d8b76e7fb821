/*
 * Code-behind for a Xamarin.Forms view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckInCardView : ContentView
    {
        public CheckInCardView()
        {
            // Builds the XAML-declared elements; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
