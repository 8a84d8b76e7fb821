/*
 * FAQ list screen: it holds a fixed set of questions with their answers, opens a tapped question
 * on its own page, and can open the airline's website through the device.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class FaqMenuViewModel : MvxViewModel
    {
        public FaqMenuViewModel(IMvxNavigationService navigationService, IDeviceService deviceService)
        {
            // The tapped QuestionItem is the navigation parameter, which FaqViewModel.Prepare
            // stores.
            DisplayFaqCommand = new MvxCommand<QuestionItem>(question => navigationService.Navigate<FaqViewModel, QuestionItem>(question));
            CalmerelURLCommand = new MvxCommand(() => deviceService.OpenUrl("https://www.calmerel.com"));
        }

        /// <summary>
        /// These answers repeat the timing rules that FlightItem enforces (24 hours, 45 minutes,
        /// and 30 minutes after the previous flight), so changing those rules needs a matching
        /// change to this text.
        /// </summary>
        public IList<QuestionItem> QuestionItems { get; } = new List<QuestionItem>
        {
            new QuestionItem { Title = "When can I check in online?", Answer = "Online check-in opens 24 hours before departure and closes 45 minutes before it." },
            new QuestionItem { Title = "How do I add a trip?", Answer = "Tap 'Find a booking' and enter your booking reference and last name." },
            new QuestionItem { Title = "Where are my boarding passes?", Answer = "After check-in, open the flight under 'My trips' and tap 'View boarding pass'." },
            new QuestionItem { Title = "Can I check in for a connecting flight?", Answer = "Check-in for a later flight of your trip opens 30 minutes after the previous flight has left." }
        };

        public ICommand DisplayFaqCommand { get; }
        public ICommand CalmerelURLCommand { get; }
    }
}
