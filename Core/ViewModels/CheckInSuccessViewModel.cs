/*
 * Screen shown after a successful check-in, opened with one TravellerItem per traveller, each
 * carrying its new boarding pass. Its commands open all of the passes, return to the root screen,
 * or share as text the passes of the travellers the user ticked. Sharing goes through the device
 * service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.Models.CheckIn;
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    /// <summary>
    /// What a sharing view needs: the travellers, whose IsSelected flags mark the chosen ones, and
    /// the command that shares them.
    /// </summary>
    public interface ICanShare
    {
        IList<TravellerItem> TravellerItems { get; }
        ICommand ShareBoardingPassCommand { get; }
    }

    public class CheckInSuccessViewModel : MvxViewModel<IList<TravellerItem>>, ICanShare
    {
        public CheckInSuccessViewModel(IMvxNavigationService navigationService, IDeviceService deviceService)
        {
            // Opens the boarding pass of every traveller, ticked or not.
            ViewBoardingPassCommand = new MvxCommand(() =>
                navigationService.Navigate<BoardingPassViewModel, IList<BoardingPass>>(TravellerItems.Select(t => t.BoardingPass).ToList()));
            HomeCommand = new MvxCommand(() => navigationService.Navigate<RootViewModel>());
            ShareBoardingPassCommand = new MvxCommand(() =>
            {
                // Sharing does nothing when no traveller is ticked; otherwise it sends one line
                // per pass, joined by newlines.
                var chosen = TravellerItems.Where(t => t.IsSelected).Select(t => t.BoardingPass).ToList();
                if (chosen.Count > 0)
                    deviceService.Share(string.Join("\n", chosen.Select(p => $"{p.TravellerName}, flight {p.FlightNumber}, seat {p.Seat}: {p.Code}")));
            });
        }

        public IList<TravellerItem> TravellerItems { get; private set; }
        public ICommand ViewBoardingPassCommand { get; }
        public ICommand HomeCommand { get; }
        public ICommand ShareBoardingPassCommand { get; }

        public override void Prepare(IList<TravellerItem> parameter)
        {
            TravellerItems = parameter;
        }
    }
}
