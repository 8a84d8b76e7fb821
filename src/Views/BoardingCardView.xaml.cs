/*
 * Reusable content view defined wholly in XAML; its constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class BoardingCardView : ContentView
    {
        public BoardingCardView()
        {
            InitializeComponent();
        }
    }
}
