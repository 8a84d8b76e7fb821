/*
 * Form view for finding a booking by reference and last name, driven entirely by bindable
 * properties and a command that the host sets. BookingReference and LastName bind two-way by
 * default, so typed values flow back to the bound source; the other properties only flow in.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class FindBookingView : ContentView
    {
        /// <summary>
        /// Each property registers on FindBookingView through Create, with no default value, so all
        /// of them read null until set.
        /// </summary>
        public static BindableProperty
            DescriptionProperty = Create<string>(nameof(Description)),
            BookingReferenceProperty = Create<string>(nameof(BookingReference), BindingMode.TwoWay),
            ValidationPropertyNameBookingReferenceProperty = Create<string>(nameof(ValidationPropertyNameBookingReference)),
            LastNameProperty = Create<string>(nameof(LastName), BindingMode.TwoWay),
            ValidationPropertyNameLastNameProperty = Create<string>(nameof(ValidationPropertyNameLastName)),
            ButtonTitleProperty = Create<string>(nameof(ButtonTitle)),
            FindBookingCommandProperty = Create<ICommand>(nameof(FindBookingCommand));

        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        public string BookingReference { get => (string)GetValue(BookingReferenceProperty); set => SetValue(BookingReferenceProperty, value); }
        public string ValidationPropertyNameBookingReference { get => (string)GetValue(ValidationPropertyNameBookingReferenceProperty); set => SetValue(ValidationPropertyNameBookingReferenceProperty, value); }
        public string LastName { get => (string)GetValue(LastNameProperty); set => SetValue(LastNameProperty, value); }
        public string ValidationPropertyNameLastName { get => (string)GetValue(ValidationPropertyNameLastNameProperty); set => SetValue(ValidationPropertyNameLastNameProperty, value); }
        public string ButtonTitle { get => (string)GetValue(ButtonTitleProperty); set => SetValue(ButtonTitleProperty, value); }
        public ICommand FindBookingCommand { get => (ICommand)GetValue(FindBookingCommandProperty); set => SetValue(FindBookingCommandProperty, value); }

        public FindBookingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// mode defaults to OneWay, and only the two entry texts pass TwoWay. Each name must match
        /// its CLR property, which nameof keeps true at every call.
        /// </summary>
        private static BindableProperty Create<T>(string name, BindingMode mode = BindingMode.OneWay)
        {
            return BindableProperty.Create(name, typeof(T), typeof(FindBookingView), defaultBindingMode: mode);
        }
    }
}
