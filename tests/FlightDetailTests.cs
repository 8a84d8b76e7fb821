/*
 * Checks which detail cards a flight shows and how the flight page behaves on a PhoneSession. The
 * theory builds flights a number of minutes away from one shared now and wraps them in
 * FlightItems. It then compares the names of CardsVisibility's true properties with the expected
 * set. The other tests open SR 301 from Trips and follow its share, check-in and close actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calnenor.SYROREL.Core.Models;
using Calnenor.SYROREL.Core.Models.CheckIn;
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using Calnenor.SYROREL.Core.ViewModels.Items;
using Xunit;

namespace Calnenor.SYROREL.Tests
{
    public class FlightDetailTests
    {
        [Theory]
        [InlineData("future", 48 * 60, 0, null, false, "IsCheckInCardVisible IsCheckInCardCheckInCaptionVisible IsCheckInCardFutureFlightLabelVisible")]
        [InlineData("open", 180, 0, null, false, "IsLeavesSoonCardVisible IsCheckInCardVisible IsCheckInCardCheckInCaptionVisible IsCheckInCardCheckInOpenLabelVisible IsCheckInCardCheckInButtonVisible")]
        [InlineData("restricted", 300, 0, 60, false, "IsLeavesSoonCardVisible IsCheckInRestrictedCardVisible IsCheckInCardCheckInCaptionVisible")]
        [InlineData("delayed", 180, 60, null, false, "IsDelayedCardVisible IsCheckInCardVisible IsCheckInCardCheckInCaptionVisible IsCheckInCardCheckInOpenLabelVisible IsCheckInCardCheckInButtonVisible")]
        [InlineData("boarding", 20, 0, null, true, "HasCheckedIn IsBoardingCardVisible")]
        [InlineData("checked in", 180, 0, null, true, "HasCheckedIn IsLeavesSoonCardVisible")]
        public void CardsFollowTheFlightsState(string state, int departure, int delay, int? previousDeparture, bool checkedIn, string cards)
        {
            var now = DateTime.Now;
            // Scheduled departure is now plus the given minutes, and estimated departure adds the
            // delay on top; a checked-in flight carries one empty boarding pass. For example, the
            // delayed row gives 180 and 240 minutes.
            Flight Flight(int minutes, int late) => new Flight
            {
                ScheduledDeparture = now.AddMinutes(minutes),
                EstimatedDeparture = now.AddMinutes(minutes + late),
                BoardingPasses = checkedIn ? new List<BoardingPass> { new BoardingPass() } : new List<BoardingPass>()
            };
            // Only the restricted row passes an earlier flight, leaving in 60 minutes against this
            // one at 300. That row expects the restricted card in place of the check-in card.
            var previous = previousDeparture.HasValue ? new FlightItem(new Booking(), Flight(previousDeparture.Value, 0), null, null) : null;

            var visibility = new CardsVisibility(new FlightItem(new Booking(), Flight(departure, delay), previous, null));

            // Every public property of CardsVisibility is read as a bool, so a property of any
            // other type would throw here.
            var visible = typeof(CardsVisibility).GetProperties().Where(p => (bool)p.GetValue(visibility)).Select(p => p.Name);
            // Both name lists are sorted, so their order does not matter; on failure the message
            // gives the state and the names that are actually visible.
            Assert.True(cards.Split(' ').OrderBy(n => n).SequenceEqual(visible.OrderBy(n => n)), $"{state}: {string.Join(" ", visible)}");
        }

        [Fact]
        public void TripsFlightOpensItsDetailsWhichShareAndClose()
        {
            var session = new PhoneSession();
            session.AddBooking("ABC123", "Dlamini");
            session.Tap("Trips");
            session.Tap("SR 301");

            Assert.Contains("Flight leaves", session.Screen);
            Assert.Contains("Your flight is now accepting check-in.", session.Screen);
            session.Tap("SHARE FLIGHT");
            Assert.Contains("[device] share I'm on flight SR 301 from JNB to CPT", session.Output);
            session.Tap("CHECK-IN NOW");
            Assert.Contains("CONFIRM SELECTION", session.Screen);
            session.Command("back");
            session.Tap("{F007}");
            Assert.Contains("*Trips*", session.Screen);
        }

        [Fact]
        public void CheckInRefusedByTheServerLeavesTheSeatPage()
        {
            var session = new PhoneSession();
            session.AddBooking("ABC123", "Dlamini");
            session.Tap("Trips");
            session.Tap("SR 301");
            void CheckIn()
            {
                session.Tap("CHECK-IN NOW");
                session.Tap("<available-seat-inactive>");
                session.Tap("CONFIRM SELECTION");
                session.Tap("<available-seat-inactive>");
                session.Tap("CONFIRM SELECTION");
            }
            CheckIn();
            // The phone's back key leaves the success page for the flight page opened before check-in.
            session.Command("back");
            // The second run checks in a booking that is already checked in; the seat page must
            // end up closed and no error line may be written.
            CheckIn();

            Assert.DoesNotContain("CONFIRM SELECTION", session.Screen);
            Assert.DoesNotContain("error:", session.Output);
        }
    }
}
