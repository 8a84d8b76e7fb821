/*
 * Check-In tab: it lists the user's flights that can be checked in now and lets the user find a
 * booking and go straight to its seat page. It reuses the lookup, field errors and ErrorMessage of
 * FindBookingViewModel. BookingItems is computed afresh from BookingManager.Trips on each read, so
 * every change that BookingManager raises is passed on as a change of BookingItems.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class CheckInViewModel : FindBookingViewModel
    {
        public CheckInViewModel(IMvxNavigationService navigationService, BookingManager bookingManager)
            : base(navigationService, bookingManager)
        {
            bookingManager.PropertyChanged += (sender, e) => RaisePropertyChanged(nameof(BookingItems));
            CheckInCommand = new MvxCommand(async () =>
            {
                var booking = await FindBooking();
                if (booking == null)
                    return;
                // Takes the first flight, in departure order, whose check-in button would show.
                // Find has already rebuilt Trips around the returned booking object, so the
                // reference comparison matches that trip.
                var flight = BookingManager.Trips.Where(t => t.Booking == booking)
                    .SelectMany(t => t.FlightItems)
                    .FirstOrDefault(f => f.IsCheckInVisible);
                if (flight == null)
                    ErrorMessage = "Check-in is not open for this booking. It opens 24 hours before departure and closes 45 minutes before it.";
                else
                    flight.CheckInCommand.Execute();
            });
        }

        /// <summary>The user's flights in their check-in window, a later flight only once it shows check-in.</summary>
        public IList<FlightItem> BookingItems => BookingManager.Trips.SelectMany(t => t.FlightItems).Where(f => f.IsCheckInOpen && !f.IsRestricted).ToList();

        public ICommand CheckInCommand { get; }
    }
}
