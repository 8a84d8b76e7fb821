/*
 * Card for one flight of a trip, showing a caption, the flight number and a preformatted date-time
 * string. It also offers check-in, view-boarding-pass and flight-detail actions, whose commands
 * and button flags come from the host. The code-behind only registers these properties; formatting
 * and the choice of buttons to show rest with whatever binds to the card.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class TripCardDetail : ContentView
    {
        /// <summary>
        /// The two flags are bool, so they read false until set, while the strings and commands
        /// read null.
        /// </summary>
        public static BindableProperty
            CaptionProperty = Create<string>(nameof(Caption)),
            NumberProperty = Create<string>(nameof(Number)),
            FlightDateTimeProperty = Create<string>(nameof(FlightDateTime)),
            CheckInButtonIsVisibleProperty = Create<bool>(nameof(CheckInButtonIsVisible)),
            ViewBoardingPassButtonIsVisibleProperty = Create<bool>(nameof(ViewBoardingPassButtonIsVisible)),
            CheckInCommandProperty = Create<ICommand>(nameof(CheckInCommand)),
            ViewBoardingPassCommandProperty = Create<ICommand>(nameof(ViewBoardingPassCommand)),
            FlightDetailCommandProperty = Create<ICommand>(nameof(FlightDetailCommand));

        public string Caption { get => (string)GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public string Number { get => (string)GetValue(NumberProperty); set => SetValue(NumberProperty, value); }
        public string FlightDateTime { get => (string)GetValue(FlightDateTimeProperty); set => SetValue(FlightDateTimeProperty, value); }
        public bool CheckInButtonIsVisible { get => (bool)GetValue(CheckInButtonIsVisibleProperty); set => SetValue(CheckInButtonIsVisibleProperty, value); }
        public bool ViewBoardingPassButtonIsVisible { get => (bool)GetValue(ViewBoardingPassButtonIsVisibleProperty); set => SetValue(ViewBoardingPassButtonIsVisibleProperty, value); }
        public ICommand CheckInCommand { get => (ICommand)GetValue(CheckInCommandProperty); set => SetValue(CheckInCommandProperty, value); }
        public ICommand ViewBoardingPassCommand { get => (ICommand)GetValue(ViewBoardingPassCommandProperty); set => SetValue(ViewBoardingPassCommandProperty, value); }
        public ICommand FlightDetailCommand { get => (ICommand)GetValue(FlightDetailCommandProperty); set => SetValue(FlightDetailCommandProperty, value); }

        public TripCardDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers name on TripCardDetail with the default OneWay mode and no default value. The
        /// name must match the CLR wrapper, as nameof guarantees at each call.
        /// </summary>
        private static BindableProperty Create<T>(string name)
        {
            return BindableProperty.Create(name, typeof(T), typeof(TripCardDetail));
        }
    }
}
