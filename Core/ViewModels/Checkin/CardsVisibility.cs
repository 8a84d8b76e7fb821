/*
 * Works out once, from a FlightItem at construction, which cards the flight detail page shows;
 * nothing is recomputed as time passes. The status cards rank delay over boarding over leaving
 * soon, so at most one of those three is visible.
 */
using System;
using Calnenor.SYROREL.Core.ViewModels.Items;

namespace Calnenor.SYROREL.Core.ViewModels.Checkin
{
    /// <summary>Which cards the flight detail page shows, and what the check-in card says.</summary>
    public class CardsVisibility
    {
        public CardsVisibility(FlightItem flight)
        {
            HasCheckedIn = flight.HasCheckedIn;
            IsDelayedCardVisible = flight.Flight.IsDelayed;
            IsBoardingCardVisible = !IsDelayedCardVisible && flight.IsBoarding;
            IsLeavesSoonCardVisible = !IsDelayedCardVisible && !IsBoardingCardVisible && flight.IsCheckInOpen;
            // The restricted card and the normal check-in card never show together, and both hide
            // once the booking has checked in.
            IsCheckInRestrictedCardVisible = flight.IsRestricted && !HasCheckedIn;
            IsCheckInCardVisible = !flight.IsRestricted && !HasCheckedIn;
            IsCheckInCardCheckInCaptionVisible = !HasCheckedIn;
            // The future-flight label shows while departure is more than 24 hours away; for
            // example, a departure tomorrow at 18:00 seen today at 17:00 shows it.
            IsCheckInCardFutureFlightLabelVisible = DateTime.Now < flight.Departure.AddHours(-24);
            IsCheckInCardCheckInOpenLabelVisible = flight.IsCheckInVisible;
            IsCheckInCardCheckInButtonVisible = flight.IsCheckInVisible;
        }

        public bool HasCheckedIn { get; }
        public bool IsDelayedCardVisible { get; }
        public bool IsBoardingCardVisible { get; }
        public bool IsLeavesSoonCardVisible { get; }
        public bool IsCheckInRestrictedCardVisible { get; }
        public bool IsCheckInCardVisible { get; }
        public bool IsCheckInCardCheckInCaptionVisible { get; }
        public bool IsCheckInCardFutureFlightLabelVisible { get; }
        public bool IsCheckInCardCheckInOpenLabelVisible { get; }
        public bool IsCheckInCardCheckInButtonVisible { get; }
    }
}
