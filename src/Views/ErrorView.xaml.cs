/*
 * Code-behind for a XAML content view that carries an error message as a bindable string, empty by
 * default.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorView : ContentView
    {
        /// <summary>
        /// Bindings that set no mode default to two-way, so changes made in the view flow back to
        /// the source.
        /// </summary>
        public static BindableProperty ErrorMessageProperty =
            BindableProperty.Create(
                propertyName: "ErrorMessage",
                returnType: typeof(string),
                declaringType: typeof(ErrorView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay
                );

        public string ErrorMessage
        {
            // Reads the bindable store, so values set through bindings show up here too.
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        public ErrorView()
        {
            InitializeComponent();
        }
    }
}
