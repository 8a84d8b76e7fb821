/*
 * Displays a success message from two texts, PrimaryText and SecondaryText. Both are one-way
 * bindable strings registered on SuccessInfoView, and both read null until the hosting page sets
 * or binds them.
 */
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class SuccessInfoView : ContentView
    {
        public static BindableProperty
            PrimaryTextProperty = BindableProperty.Create(nameof(PrimaryText), typeof(string), typeof(SuccessInfoView)),
            SecondaryTextProperty = BindableProperty.Create(nameof(SecondaryText), typeof(string), typeof(SuccessInfoView));

        public string PrimaryText { get => (string)GetValue(PrimaryTextProperty); set => SetValue(PrimaryTextProperty, value); }
        public string SecondaryText { get => (string)GetValue(SecondaryTextProperty); set => SetValue(SecondaryTextProperty, value); }

        public SuccessInfoView()
        {
            InitializeComponent();
        }
    }
}
