/*
 * Text entry that shows a validation error beside it. Text binds two-way, so edits reach the
 * source. The error label's visibility follows the label's own text, so the label shows or hides
 * whether the text came from the binding or from BindError clearing it.
 */
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views.Validated
{
    public partial class ValidatedEntry : ContentView
    {
        public static BindableProperty
            TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ValidatedEntry), defaultBindingMode: BindingMode.TwoWay),
            PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ValidatedEntry)),
            ValidationPropertyNameProperty = BindableProperty.Create(nameof(ValidationPropertyName), typeof(string), typeof(ValidatedEntry),
                propertyChanged: (bindable, oldValue, newValue) => ((ValidatedEntry)bindable).BindError((string)newValue));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public string ValidationPropertyName { get => (string)GetValue(ValidationPropertyNameProperty); set => SetValue(ValidationPropertyNameProperty, value); }

        public ValidatedEntry()
        {
            InitializeComponent();
            ErrorLabel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == Label.TextProperty.PropertyName)
                {
                    // For example, a non-empty error shows the label, while null or empty text
                    // hides it again.
                    ErrorLabel.IsVisible = !string.IsNullOrEmpty(ErrorLabel.Text);
                }
            };
        }

        // Shows the inherited view model's NAMEError for ValidationPropertyName NAME.
        private void BindError(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                ErrorLabel.RemoveBinding(Label.TextProperty);
                // Setting this to null also triggers the handler in the constructor, which hides
                // the label.
                ErrorLabel.Text = null;
            }
            else
            {
                ErrorLabel.SetBinding(Label.TextProperty, name + "Error");
            }
        }
    }
}
