/*
 * One booking shown as a trip in the trips list, built from its FlightItems in departure order.
 * Its start time and caption come from the first and last flight, so it needs at least one flight.
 * Past trips start collapsed in summary mode, which the user can toggle. IsDeleting is a flag for
 * the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calnenor.SYROREL.Core.Models;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels.Items
{
    public class TripItem : MvxNotifyPropertyChanged
    {
        private bool _isSummaryMode;
        private bool _isDeleting;

        public TripItem(Booking booking, IList<FlightItem> flightItems)
        {
            Booking = booking;
            FlightItems = flightItems;
            // Summary mode is decided once, at creation; a trip that becomes past later stays
            // expanded until it is toggled or BookingManager rebuilds it.
            _isSummaryMode = IsPast;
            ToggleSummaryModeCommand = new MvxCommand(() => IsSummaryMode = !IsSummaryMode);
            FlightDetailCommand = new MvxCommand<FlightItem>(flight => flight.FlightDetailCommand.Execute());
        }

        public Booking Booking { get; }
        public IList<FlightItem> FlightItems { get; }
        public MvxCommand ToggleSummaryModeCommand { get; }
        public MvxCommand<FlightItem> FlightDetailCommand { get; }

        public DateTime FromTime => FlightItems[0].Flight.ScheduledDeparture;
        public string Day => FromTime.Day.ToString();
        public string Caption => $"{FlightItems[0].From} - {FlightItems.Last().To}";
        public string BookingReference => Booking.Reference;

        /// <summary>All of the trip's flights have left.</summary>
        public bool IsPast => FlightItems.All(f => f.Departure <= DateTime.Now);

        public bool IsSummaryMode
        {
            get => _isSummaryMode;
            set => SetProperty(ref _isSummaryMode, value);
        }

        public bool IsDeleting
        {
            get => _isDeleting;
            set => SetProperty(ref _isDeleting, value);
        }
    }
}
