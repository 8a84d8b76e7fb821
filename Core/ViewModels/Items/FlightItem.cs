/*
 * Wraps one flight of a booking for the lists and pages, with a link to the trip's previous flight
 * and commands to check in, view passes or open the details. Every timing rule reads DateTime.Now
 * and the estimated departure on each access. Their values therefore change as time passes, and
 * those changes are not announced.
 */
using System;
using System.Collections.Generic;
using Calnenor.SYROREL.Core.Models;
using Calnenor.SYROREL.Core.Models.CheckIn;
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Calnenor.SYROREL.Core.ViewModels.Items
{
    public class FlightItem
    {
        public FlightItem(Booking booking, Flight flight, FlightItem previous, IMvxNavigationService navigationService)
        {
            Booking = booking;
            Flight = flight;
            Previous = previous;
            // Each check-in builds a fresh SelectSeatParameter, so the seat choices start empty
            // every time.
            CheckInCommand = new MvxCommand(() => navigationService.Navigate<SelectSeatViewModel, SelectSeatParameter>(new SelectSeatParameter(this)));
            ViewBoardingPassCommand = new MvxCommand(() => navigationService.Navigate<BoardingPassViewModel, IList<BoardingPass>>(Flight.BoardingPasses));
            FlightDetailCommand = new MvxCommand(() => navigationService.Navigate<FlightDetailViewModel, FlightItem>(this));
        }

        public Booking Booking { get; }
        public Flight Flight { get; }
        /// <summary>The flight before this one in the trip, if any.</summary>
        public FlightItem Previous { get; }
        public MvxCommand CheckInCommand { get; }
        public MvxCommand ViewBoardingPassCommand { get; }
        public MvxCommand FlightDetailCommand { get; }

        public string Caption => $"{Flight.From} - {Flight.To}";
        public string Number => Flight.Number;
        public string From => Flight.From;
        public string To => Flight.To;
        public string FlightDateTimeSpan => $"{Flight.ScheduledDeparture:ddd d MMM, HH:mm} - {Flight.Arrival:HH:mm}";
        public DateTime Departure => Flight.EstimatedDeparture;

        public bool HasCheckedIn => Flight.BoardingPasses.Count > 0;
        /// <summary>Check-in opens 24 h before departure and closes 45 min before it.</summary>
        public bool IsCheckInOpen => DateTime.Now >= Departure.AddHours(-24) && DateTime.Now < Departure.AddMinutes(-45);
        /// <summary>A later flight shows check-in only 30 min after the previous flight left.</summary>
        public bool IsRestricted => Previous != null && DateTime.Now < Previous.Departure.AddMinutes(30);
        /// <summary>Boarding starts 30 min before departure.</summary>
        public bool IsBoarding => DateTime.Now >= Departure.AddMinutes(-30) && DateTime.Now < Departure;
        /// <summary>
        /// All three must hold: the window is open, the previous flight left at least 30 minutes
        /// ago, and no passes exist yet.
        /// </summary>
        public bool IsCheckInVisible => IsCheckInOpen && !IsRestricted && !HasCheckedIn;
        public bool IsViewBoardingPassVisible => HasCheckedIn;
    }
}
