/*
 * Reusable content view whose layout comes entirely from its XAML, which the constructor loads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class BackNavButton : ContentView
    {
        public BackNavButton()
        {
            InitializeComponent();
        }
    }
}
