/*
 * Backs the trips screen by exposing the booking manager for binding, along with commands that
 * open the find-booking or flight-booking pages, refresh bookings, and remove a trip. The
 * main-menu command takes the tapped item's text and runs one of the two navigation commands. The
 * refresh command raises IsBusy around the awaited refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class TripsViewModel : MvxViewModel
    {
        private const string FindABooking = "Find a booking";
        private bool _isBusy;

        public TripsViewModel(IMvxNavigationService navigationService, BookingManager bookingManager)
        {
            BookingManager = bookingManager;
            FindBookingCommand = new MvxCommand(() => navigationService.Navigate<FindBookingViewModel>());
            BookFlightCommand = new MvxCommand(() => navigationService.Navigate<FlightBookingViewModel>());
            // Only the exact "Find a booking" text picks the find command. Any other item,
            // including "Book a flight" or null, runs BookFlightCommand.
            MainMenuCommand = new MvxCommand<string>(item => (item == FindABooking ? FindBookingCommand : BookFlightCommand).Execute(null));
            RefreshCommand = new MvxCommand(async () =>
            {
                IsBusy = true;
                await BookingManager.Refresh();
                IsBusy = false;
            });
            TripItemMenuCommand = new MvxCommand<TripItem>(async trip =>
            {
                // The removal message fades out before the trip leaves the list.
                trip.IsDeleting = true;
                // The 2000 ms wait equals the FadeTo duration in VisibiltyFadeOutBehavior. If the
                // two values differ, the booking may be removed before or after the fade ends.
                await Task.Delay(2000);
                BookingManager.Remove(trip.Booking);
            });
        }

        public BookingManager BookingManager { get; }
        /// <summary>
        /// The first entry is the same constant that MainMenuCommand compares against. Renaming the
        /// menu text through that constant keeps the dispatch working.
        /// </summary>
        public IList<string> MainMenuItems { get; } = new List<string> { FindABooking, "Book a flight" };
        public IList<string> TripMenuItems { get; } = new List<string> { "Remove trip" };
        public ICommand MainMenuCommand { get; }
        public ICommand FindBookingCommand { get; }
        public ICommand BookFlightCommand { get; }
        public ICommand RefreshCommand { get; }
        public ICommand TripItemMenuCommand { get; }

        public bool IsBusy
        {
            get => _isBusy;
            // SetProperty raises PropertyChanged only when the new value differs from the stored
            // one.
            set => SetProperty(ref _isBusy, value);
        }
    }
}
