/*
 * Drives check-in on a PhoneSession by tapping and typing against on-screen text, then checks the
 * rendered Screen and the device lines in Output. Every test starts with CheckIn, which opens the
 * Check-In tab, fills in the reference and last name and taps CHECK-IN. Two tests then take the
 * seat page from the top modal NavigationPage and work its view model or its seat template
 * selector directly.
 */
using System.Linq;
using Calnenor.SYROREL.Core.Enums;
using Calnenor.SYROREL.Core.ViewModels;
using Calnenor.SYROREL.UI.Pages;
using Xamarin.Forms;
using Xunit;

namespace Calnenor.SYROREL.Tests
{
    public class CheckInTests
    {
        private static PhoneSession CheckIn(string reference, string lastName)
        {
            var session = new PhoneSession();
            session.Tap("Check-In");
            session.Type("Booking reference", reference);
            session.Type("Last name", lastName);
            session.Tap("CHECK-IN");
            return session;
        }

        [Fact]
        public void CheckInFromTheTabThroughSeatsToBoardingPasses()
        {
            var session = CheckIn("ABC123", "Dlamini");
            Assert.Contains("Lerato Dlamini", session.Screen);
            session.Tap("<available-seat-inactive>");
            session.Tap("{E804}");
            session.Tap("Johan Botha");
            Assert.Contains("Johan Botha", session.Screen);
            session.Tap("<available-seat-inactive>");
            session.Tap("CONFIRM SELECTION");

            Assert.Contains("Check-in successful", session.Screen);
            session.Tap("VIEW BOARDING PASS");
            Assert.Contains("Lerato Dlamini", session.Screen);
            Assert.Contains("Johan Botha", session.Screen);
            // One line per boarding pass: two travellers were checked in, so exactly two lines
            // must name the flight and a seat.
            Assert.Equal(2, session.Screen.Split('\n').Count(l => l.Contains("Flight SR 301, seat ")));
            Assert.Contains("█", session.Screen);
            session.Command("back");

            // Sharing picks a single traveller, so the device output must name only that traveller
            // and not the booker.
            session.Tap("SHARE BOARDING PASS");
            session.Tap("Johan Botha");
            session.Tap("SHARE");
            Assert.Contains("[device] share Johan Botha, flight SR 301", session.Output);
            Assert.DoesNotContain("Lerato", session.Output);

            session.Tap("Return Home");
            session.Tap("Check-In");
            Assert.Contains("SR 301", session.Screen);
            Assert.DoesNotContain("SR 415", session.Screen);
            Assert.Contains("VIEW BOARDING PASS", session.Tap("Trips"));
            session.Tap("SR 301");
            // Index 1 chooses among repeated VIEW BOARDING PASS labels, and the pass it opens must
            // show the second traveller alone.
            session.Tap("VIEW BOARDING PASS", 1);
            Assert.Contains("Flight SR 301, seat ", session.Screen);
            Assert.Contains("Johan Botha", session.Screen);
            Assert.DoesNotContain("Lerato", session.Screen);
        }

        [Fact]
        public void SeatRulesFollowTheSelectedTraveller()
        {
            var session = CheckIn("ABC123", "Dlamini");
            // The seat page must be the current page of the NavigationPage on top of the modal
            // stack, or these casts throw.
            var page = (SelectSeatPage)((NavigationPage)session.Phone.Application.MainPage.Navigation.ModalStack.Last()).CurrentPage;
            var viewModel = page.ViewModel;
            var seats = viewModel.RowItems.SelectMany(r => r.SeatItems).Where(s => s.Seat != null).ToDictionary(s => s.Seat);

            // Selecting 1C seats the current traveller, who is the first, and labels the seat with
            // that traveller's number, 1.
            seats["1C"].SelectSeatCommand.Execute(null);
            Assert.Equal("1C", viewModel.AllTravellers[0].Seat);
            Assert.Equal(SeatStatusType.Selected, seats["1C"].SeatStatus);
            Assert.Equal("1", seats["1C"].Label);

            // 1A must be refused, so the first traveller keeps 1C.
            seats["1A"].SelectSeatCommand.Execute(null);
            Assert.Equal("1C", viewModel.AllTravellers[0].Seat);

            // With the second traveller current, choosing 3A then 3B moves that traveller to 3B
            // and frees 3A with no label.
            viewModel.SelectTravellerCommand.Execute(viewModel.AllTravellers[1]);
            seats["3A"].SelectSeatCommand.Execute(null);
            seats["3B"].SelectSeatCommand.Execute(null);
            Assert.Equal(SeatStatusType.Traveller, seats["1C"].SeatStatus);
            Assert.Equal(SeatStatusType.Available, seats["3A"].SeatStatus);
            Assert.Null(seats["3A"].Label);
            Assert.Equal("2", seats["3B"].Label);
        }

        [Fact]
        public void ExitAndRemovedSeatsLandInTheirColumns()
        {
            var session = CheckIn("ABC123", "Dlamini");
            var page = (SelectSeatPage)((NavigationPage)session.Phone.Application.MainPage.Navigation.ModalStack.Last()).CurrentPage;
            var selector = (DataTemplateSelector)page.Resources["SeatDataTemplateSelector"];
            // Builds a fresh cell the way the seat grid would: the selector's template for the
            // item at that 1-based row and given column, bound to that item.
            View Cell(int row, int column)
            {
                var item = page.ViewModel.RowItems[row - 1].SeatItems.Single(s => s.Column == column);
                var view = (View)selector.SelectTemplate(item, page).CreateContent();
                view.BindingContext = item;
                return view;
            }

            Assert.Equal(0, Grid.GetColumn(Cell(6, 0)));
            Assert.Equal("\uF100", ((Label)Cell(6, 0)).Text);
            Assert.Equal("\uF101", ((Label)Cell(6, 8)).Text);
            // The ContentView cells must still sit in their own column: 8 in row 5 and 5 in row 1.
            Assert.IsType<ContentView>(Cell(5, 8));
            Assert.Equal(8, Grid.GetColumn(Cell(5, 8)));
            Assert.IsType<ContentView>(Cell(1, 5));
            Assert.Equal(5, Grid.GetColumn(Cell(1, 5)));
            Assert.Equal("3", ((Label)Cell(3, 4)).Text);
            Assert.Equal(4, Grid.GetColumn(Cell(3, 4)));
        }

        [Theory]
        [InlineData("", "", "Please enter your booking reference.")]
        [InlineData("ABC123", "Nobody", "We could not find a booking")]
        [InlineData("KLM456", "Nkosi", "Check-in is not open for this booking.")]
        public void CheckInFormSaysWhyNot(string reference, string lastName, string message)
        {
            // In each case the user stays on the form: the reason is shown and the Check-In tab
            // text still appears in asterisks.
            var session = CheckIn(reference, lastName);

            Assert.Contains(message, session.Screen);
            Assert.Contains("*Check-In*", session.Screen);
        }
    }
}
