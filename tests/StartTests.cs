/*
 * Checks the page tree the app builds on start: a navigation page whose root holds three tabs in a
 * fixed order, each bound to its own view model, with an empty trip list shown.
 */
using System.Linq;
using Calnenor.SYROREL.Core.ViewModels;
using Calnenor.SYROREL.UI.Pages;
using Xamarin.Forms;
using Xunit;

namespace Calnenor.SYROREL.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTabsEachWithItsViewModel()
        {
            var session = new PhoneSession();

            // Either cast throws if the main page is built differently, which fails the test.
            var root = (RootPage)((NavigationPage)session.Phone.Application.MainPage).RootPage;
            Assert.Equal(new[] { "Trips", "Check-In", "Menu" }, root.Children.Select(p => p.Title));
            Assert.IsType<TripsViewModel>(root.Children[0].BindingContext);
            Assert.IsType<CheckInViewModel>(root.Children[1].BindingContext);
            Assert.IsType<MenuViewModel>(root.Children[2].BindingContext);
            Assert.Contains("You currently have no trips loaded.", session.Screen);
        }
    }
}
