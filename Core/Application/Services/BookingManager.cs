/*
 * Keeps the bookings the user has found and, after every change, rebuilds the trip lists that the
 * screens bind to. Find asks the kiosk service for a booking and replaces any held booking with
 * the same reference. Remove drops a booking by reference, and Refresh asks the server again for
 * each held booking. Each of them ends in Update, which turns every booking into a TripItem of
 * chained FlightItems, sorts the trips and regroups them under section headers in TripItems.
 * Update then raises a property change, which view models listen to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calnenor.SYROREL.Core.Application.Services.KioskService;
using Calnenor.SYROREL.Core.Models;
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.Application.Services
{
    /// <summary>The bookings the user has added, kept as trips.</summary>
    public class BookingManager : MvxNotifyPropertyChanged
    {
        private readonly IKioskService _kioskService;
        private readonly IMvxNavigationService _navigationService;
        private readonly List<Booking> _bookings = new List<Booking>();

        public BookingManager(IKioskService kioskService, IMvxNavigationService navigationService)
        {
            _kioskService = kioskService;
            _navigationService = navigationService;
        }

        public IList<TripItem> Trips { get; private set; } = new List<TripItem>();

        /// <summary>Upcoming trips under a header per month, then the past trips under their own header.</summary>
        public IList<object> TripItems { get; private set; } = new List<object>();

        public async Task<Booking> Find(string reference, string lastName)
        {
            var booking = await _kioskService.FindBooking(reference, lastName);
            if (booking != null)
            {
                // Removing first keeps one booking per reference, so finding the same booking
                // twice replaces it instead of listing the trip twice.
                _bookings.RemoveAll(b => b.Reference == booking.Reference);
                _bookings.Add(booking);
                Update();
            }
            return booking;
        }

        public void Remove(Booking booking)
        {
            _bookings.RemoveAll(b => b.Reference == booking.Reference);
            Update();
        }

        public async Task Refresh()
        {
            for (var i = 0; i < _bookings.Count; i++)
            {
                // Looks the booking up again by its first traveller's last name, one booking at a
                // time in list order; if the server now returns null, the old booking is kept.
                _bookings[i] = await _kioskService.FindBooking(_bookings[i].Reference, _bookings[i].Travellers[0].LastName) ?? _bookings[i];
            }
            Update();
        }

        private void Update()
        {
            // Trips are ordered by the scheduled departure of their first flight.
            Trips = _bookings.Select(CreateTrip).OrderBy(t => t.FromTime).ToList();
            var items = new List<object>();
            // Upcoming trips keep date order and are grouped by the first day of their start
            // month; for example, trips starting on 3 and 20 March share one header dated 1 March.
            foreach (var month in Trips.Where(t => !t.IsPast).GroupBy(t => new DateTime(t.FromTime.Year, t.FromTime.Month, 1)))
            {
                items.Add(new TripDateSectionHeaderItem { FromTime = month.Key });
                items.AddRange(month);
            }
            // Trips is ascending, so reversing it puts the most recent past trip first.
            var past = Trips.Where(t => t.IsPast).Reverse().ToList();
            if (past.Count > 0)
            {
                items.Add(new PastTripsSectionHeaderItem());
                items.AddRange(past);
            }
            TripItems = items;
            // Only TripItems is announced; listeners such as CheckInViewModel re-read Trips on
            // this same event.
            RaisePropertyChanged(nameof(TripItems));
        }

        private TripItem CreateTrip(Booking booking)
        {
            FlightItem previous = null;
            // Each Select step stores its new item in previous, so every FlightItem gets the item
            // for the flight before it in departure order, and the first gets null; ToList runs
            // the steps once, in order, which this chaining depends on.
            var flights = booking.Flights.OrderBy(f => f.ScheduledDeparture)
                .Select(f => previous = new FlightItem(booking, f, previous, _navigationService))
                .ToList();
            return new TripItem(booking, flights);
        }
    }
}
