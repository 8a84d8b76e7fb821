/*
 * Menu tab: a fixed list of entries that each open a screen, with a separator between the booking
 * entries and the help entries.
 */
using System.Collections.Generic;
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class MenuViewModel : MvxViewModel
    {
        public MenuViewModel(IMvxNavigationService navigationService)
        {
            // Typed as a list of objects so that a SeparatorItem can sit among the MenuItems.
            MenuItems = new List<object>
            {
                new MenuItem("Find a booking", "icon-find-booking", new MvxCommand(() => navigationService.Navigate<FindBookingViewModel>())),
                new MenuItem("Book a flight", "icon-book-flight", new MvxCommand(() => navigationService.Navigate<FlightBookingViewModel>())),
                new SeparatorItem(),
                new MenuItem("FAQ", "icon-faq", new MvxCommand(() => navigationService.Navigate<FaqMenuViewModel>())),
                new MenuItem("Contact us", "icon-contact-us", new MvxCommand(() => navigationService.Navigate<ContactUsViewModel>()))
            };
        }

        public IList<object> MenuItems { get; }
    }
}
