/*
 * Flight detail page, opened with a FlightItem. Prepare captures the estimated departure, the card
 * visibility and one TravellerItem per boarding pass at that moment, and none of these refresh
 * while the page stays open. The check-in card uses BookingItem's own commands. A traveller's pass
 * opens alone on the boarding pass page, and sharing sends a text with the flight and its
 * estimated departure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.Models.CheckIn;
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class FlightDetailViewModel : MvxViewModel<FlightItem>
    {
        public FlightDetailViewModel(IMvxNavigationService navigationService, IDeviceService deviceService)
        {
            ViewBoardingPassCommandTravellerItem = new MvxCommand<TravellerItem>(traveller =>
                navigationService.Navigate<BoardingPassViewModel, IList<BoardingPass>>(new List<BoardingPass> { traveller.BoardingPass }));
            ShareFlightCommand = new MvxCommand(() => deviceService.Share(
                $"I'm on flight {BookingItem.Number} from {BookingItem.From} to {BookingItem.To}, departing {EstimatedTimeDeparture:ddd d MMM, HH:mm}."));
            CloseCommand = new MvxCommand(() => navigationService.Close(this));
        }

        /// <summary>The flight, whose CheckInCommand the check-in card uses.</summary>
        public FlightItem BookingItem { get; private set; }
        public DateTime EstimatedTimeDeparture { get; private set; }
        public CardsVisibility CardsVisibility { get; private set; }
        public IList<TravellerItem> TravellerItems { get; private set; }
        public ICommand ViewBoardingPassCommandTravellerItem { get; }
        public ICommand ShareFlightCommand { get; }
        public ICommand CloseCommand { get; }

        public override void Prepare(FlightItem parameter)
        {
            BookingItem = parameter;
            EstimatedTimeDeparture = parameter.Flight.EstimatedDeparture;
            CardsVisibility = new CardsVisibility(parameter);
            // Passes and travellers are paired by position, pass i with traveller i, which assumes
            // the passes come in traveller order; numbering starts at 1, and before check-in the
            // list is empty.
            TravellerItems = parameter.Flight.BoardingPasses
                .Select((pass, i) => new TravellerItem(i + 1, parameter.Booking.Travellers[i], pass))
                .ToList();
        }
    }
}
