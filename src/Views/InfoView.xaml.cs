/*
 * View showing a message held in InfoMessage, a one-way bindable string that reads null until set.
 */
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class InfoView : ContentView
    {
        public static BindableProperty InfoMessageProperty = BindableProperty.Create(nameof(InfoMessage), typeof(string), typeof(InfoView));

        public string InfoMessage { get => (string)GetValue(InfoMessageProperty); set => SetValue(InfoMessageProperty, value); }

        public InfoView()
        {
            InitializeComponent();
        }
    }
}
