/*
 * Code-behind for a content view whose layout lives in XAML; the constructor only loads that
 * compiled layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DepartingDateTimeCardView : ContentView
    {
        public DepartingDateTimeCardView()
        {
            InitializeComponent();
        }
    }
}
