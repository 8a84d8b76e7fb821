/*
 * Code-behind for a reusable content view whose layout comes entirely from its XAML, which is
 * compiled rather than parsed at runtime.
 */
using FFImageLoading.Forms;

using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;

using Calnenor.SYROREL.Core.Application.Services.KioskService;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PassengerSeatCardView : ContentView
    {    
        public PassengerSeatCardView()
        {
            // Builds the view from its XAML; named elements are unusable before this runs.
            InitializeComponent();
        }
    }
}
