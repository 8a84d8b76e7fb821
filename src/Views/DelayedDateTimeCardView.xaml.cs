/*
 * Code-behind for a Xamarin.Forms content view whose layout is defined in XAML.
 */
namespace Calnenor.SYROREL.UI.Views
{
    public partial class DelayedDateTimeCardView : Xamarin.Forms.ContentView
    {
        public DelayedDateTimeCardView()
        {
            // Loads the paired XAML markup; without this call the view shows no content.
            this.InitializeComponent();
        }
    }
}
