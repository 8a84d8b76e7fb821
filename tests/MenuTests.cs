/*
 * Drives the Menu tab through a PhoneSession by tapping visible text, then checks either the text
 * of the page reached or the device actions the app wrote to the session output, such as opening a
 * web address, calling or emailing.
 */
using Xunit;

namespace Calnenor.SYROREL.Tests
{
    public class MenuTests
    {
        [Theory]
        [InlineData("Find a booking", "FIND BOOKING")]
        [InlineData("Book a flight", "CONTINUE")]
        [InlineData("FAQ", "When can I check in online?")]
        [InlineData("Contact us", "Operating hours")]
        public void MenuEntryOpensItsPage(string entry, string pageText)
        {
            var session = new PhoneSession();
            session.Tap("Menu");
            session.Tap(entry);

            Assert.Contains(pageText, session.Screen);
            // The screen returned by the back command must show the Menu tab again, so each
            // entry's page is left by plain back navigation.
            Assert.Contains("*Menu*", session.Command("back"));
        }

        [Fact]
        public void QuestionOpensItsAnswerAndTheLinkTheWebsite()
        {
            var session = new PhoneSession();
            session.Tap("Menu");
            session.Tap("FAQ");
            // The link is tapped before the question, so the question must still be on screen
            // after the link's action; the opened address is checked in Output, not on Screen.
            session.Tap("www.calmerel.com");
            session.Tap("When can I check in online?");

            Assert.Contains("Online check-in opens 24 hours before departure", session.Screen);
            Assert.Contains("[device] open https://www.calmerel.com", session.Output);
        }

        [Fact]
        public void ContactUsCallsAndEmails()
        {
            var session = new PhoneSession();
            session.Tap("Menu");
            session.Tap("Contact us");
            session.Tap("0860 123 456");
            session.Tap("help@calmerel.com");

            Assert.Contains("[device] call 0860 123 456", session.Output);
            Assert.Contains("[device] email help@calmerel.com", session.Output);
        }

        [Theory]
        [InlineData("NO THANKS", false)]
        [InlineData("CONTINUE", true)]
        public void BookAFlightClosesEitherWay(string button, bool opensWebsite)
        {
            var session = new PhoneSession();
            session.Tap("Menu");
            session.Tap("Book a flight");
            // Whichever button is tapped, the page must close back to the Menu, and only the
            // CONTINUE case expects an open-address line in Output.
            session.Tap(button);

            Assert.Contains("*Menu*", session.Screen);
            Assert.Equal(opensWebsite, session.Output.Contains("[device] open https://www.airline.example"));
        }
    }
}
