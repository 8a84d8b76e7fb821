/*
 * Trip card with a header image above a flight's From and To, caption, flight number and
 * preformatted date-time, plus check-in, boarding-pass and flight-details commands. Every value is
 * a one-way bindable property registered through the local Create helper. The host decides which
 * buttons apply by setting the two bool flags and supplies each command.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class TripCardWithBanner : ContentView
    {
        /// <summary>
        /// These differ from TripCardDetail's names: Is…Visible flags, FlightNumber instead of
        /// Number, and FlightDetailsCommand instead of FlightDetailCommand. Bindings written for
        /// one card therefore do not fit the other unchanged.
        /// </summary>
        public static BindableProperty
            ToProperty = Create<string>(nameof(To)),
            FromProperty = Create<string>(nameof(From)),
            CaptionProperty = Create<string>(nameof(Caption)),
            FlightNumberProperty = Create<string>(nameof(FlightNumber)),
            FlightDateTimeProperty = Create<string>(nameof(FlightDateTime)),
            IsCheckInButtonVisibleProperty = Create<bool>(nameof(IsCheckInButtonVisible)),
            IsViewBoardingPassButtonVisibleProperty = Create<bool>(nameof(IsViewBoardingPassButtonVisible)),
            CheckInCommandProperty = Create<ICommand>(nameof(CheckInCommand)),
            ViewBoardingPassCommandProperty = Create<ICommand>(nameof(ViewBoardingPassCommand)),
            FlightDetailsCommandProperty = Create<ICommand>(nameof(FlightDetailsCommand)),
            HeaderImageProperty = Create<ImageSource>(nameof(HeaderImage));

        public string To { get => (string)GetValue(ToProperty); set => SetValue(ToProperty, value); }
        public string From { get => (string)GetValue(FromProperty); set => SetValue(FromProperty, value); }
        public string Caption { get => (string)GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public string FlightNumber { get => (string)GetValue(FlightNumberProperty); set => SetValue(FlightNumberProperty, value); }
        public string FlightDateTime { get => (string)GetValue(FlightDateTimeProperty); set => SetValue(FlightDateTimeProperty, value); }
        /// <summary>
        /// Both visibility flags read false until set, since bool properties created without a
        /// default take false.
        /// </summary>
        public bool IsCheckInButtonVisible { get => (bool)GetValue(IsCheckInButtonVisibleProperty); set => SetValue(IsCheckInButtonVisibleProperty, value); }
        public bool IsViewBoardingPassButtonVisible { get => (bool)GetValue(IsViewBoardingPassButtonVisibleProperty); set => SetValue(IsViewBoardingPassButtonVisibleProperty, value); }
        public ICommand CheckInCommand { get => (ICommand)GetValue(CheckInCommandProperty); set => SetValue(CheckInCommandProperty, value); }
        public ICommand ViewBoardingPassCommand { get => (ICommand)GetValue(ViewBoardingPassCommandProperty); set => SetValue(ViewBoardingPassCommandProperty, value); }
        public ICommand FlightDetailsCommand { get => (ICommand)GetValue(FlightDetailsCommandProperty); set => SetValue(FlightDetailsCommandProperty, value); }
        public ImageSource HeaderImage { get => (ImageSource)GetValue(HeaderImageProperty); set => SetValue(HeaderImageProperty, value); }

        public TripCardWithBanner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers name on TripCardWithBanner with OneWay mode and no default value. Value-typed
        /// properties start at their type's default and the others at null.
        /// </summary>
        private static BindableProperty Create<T>(string name)
        {
            return BindableProperty.Create(name, typeof(T), typeof(TripCardWithBanner));
        }
    }
}
