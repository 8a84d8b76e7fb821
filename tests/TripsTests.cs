/*
 * Tests the Trips tab on bookings added through the Find a booking form: month grouping and order,
 * the Add a trip popup, removal, pull-to-refresh and the form's errors. InOrder checks order on
 * screen, and month headings are computed from the current clock in the current culture.
 */
using System;
using System.IO;
using Xunit;

namespace Calnenor.SYROREL.Tests
{
    public class TripsTests
    {
        /// <summary>
        /// Each text must start after the start of the one before: the search begins one past the
        /// last hit, and a missing text gives -1, which fails. With "My trips" then "ABC123", the
        /// second is searched from one past where the first begins.
        /// </summary>
        private static void InOrder(string screen, params string[] texts)
        {
            var at = -1;
            foreach (var text in texts)
            {
                var next = screen.IndexOf(text, at + 1, StringComparison.Ordinal);
                Assert.True(next > at, $"'{text}' is not after the text before it:\n{screen}");
                at = next;
            }
        }

        [Fact]
        public void FoundBookingStandsUnderItsMonthAndAddATripOffersBothEntries()
        {
            var session = new PhoneSession();
            // The padded lower-case reference is expected to show on screen as ABC123.
            session.AddBooking(" abc123 ", "BOTHA");
            session.Tap("Trips");

            InOrder(session.Screen, "My trips", DateTime.Now.AddMinutes(180).ToString("MMMM"), "ABC123", "SR 301", "SR 415");
            session.Tap("Add a trip");
            InOrder(session.Screen, "=== popup ===", "Find a booking", "Book a flight");
            session.Tap("Book a flight");
            Assert.Contains("NO THANKS", session.Screen);
        }

        [Fact]
        public void UpcomingTripsAreGroupedByMonthThenPastTrips()
        {
            var session = new PhoneSession();
            session.AddBooking("PQR789", "Pretorius");
            session.AddBooking("KLM456", "Nkosi");
            session.AddBooking("ABC123", "Dlamini");
            session.Tap("Trips");

            // 50400 minutes is 35 days, so KLM456 must sit under the month heading 35 days from
            // now, after ABC123 under the month three hours from now.
            InOrder(session.Screen,
                DateTime.Now.AddMinutes(180).ToString("MMMM"), "ABC123",
                DateTime.Now.AddMinutes(50400).ToString("MMMM"), "KLM456",
                "Past Trips", "PQR789");
            Assert.DoesNotContain("SR 520", session.Screen);
        }

        [Fact]
        public void TripMenuRemovesTheTripAfterItsMessage()
        {
            var session = new PhoneSession();
            session.AddBooking("DLY321", "Zulu");
            session.Tap("Trips");
            // Taps the second ⋮ element on the screen, counting from zero.
            session.Tap("⋮", 1);
            session.Tap("Remove trip");

            Assert.Contains("Your trip has successfully been removed", session.Screen);
            // The confirmation shows first; the empty-list message is only awaited once WaitFor
            // lets the app's timers run.
            Assert.Contains("You currently have no trips loaded.", session.WaitFor("You currently have no trips loaded."));
        }

        [Fact]
        public void PullRefreshesTripsFromTheServer()
        {
            var session = new PhoneSession();
            session.AddBooking("DLY321", "Zulu");
            session.Tap("Trips");
            // The session's copy of the bookings is edited behind the app; the screen keeps the
            // old flight until the pull command reloads it.
            File.WriteAllText(session.BookingsFile, File.ReadAllText(session.BookingsFile).Replace("SR 640", "SR 641"));

            Assert.Contains("SR 640", session.Screen);
            Assert.Contains("SR 641", session.Command("pull"));
        }

        [Fact]
        public void FindBookingShowsFieldAndBookingErrors()
        {
            var session = new PhoneSession();
            session.Tap("Menu");
            session.Tap("Find a booking");
            session.Tap("FIND BOOKING");
            Assert.Contains("Please enter your booking reference.", session.Screen);
            Assert.Contains("Please enter your last name.", session.Screen);

            session.Type("Booking reference", "ABC123");
            session.Type("Last name", "Smith");
            session.Tap("FIND BOOKING");
            Assert.DoesNotContain("Please enter", session.Screen);
            Assert.Contains("We could not find a booking with that reference and last name.", session.Screen);
        }
    }
}
