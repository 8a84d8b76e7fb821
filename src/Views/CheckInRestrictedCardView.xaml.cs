/*
 * Code-behind for a content view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckInRestrictedCardView : ContentView
    {
        public CheckInRestrictedCardView()
        {
            // Builds the child elements declared in the XAML.
            InitializeComponent();
        }
    }
}
