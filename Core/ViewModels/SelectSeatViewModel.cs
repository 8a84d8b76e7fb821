/*
 * Seat page for checking in every traveller of a booking on one flight. Prepare takes the flight
 * and fresh traveller items and selects the first traveller. Initialize then loads the seat map
 * and builds nine cells per row. Tapping a free seat gives it to the selected traveller, and
 * UpdateSeats repaints every seat from the travellers' choices. Confirming either jumps to the
 * first traveller still without a seat, or checks in with the seats in traveller order, refreshes
 * the bookings, closes the page and opens the success page if the server accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.Application.Services.KioskService;
using Calnenor.SYROREL.Core.Enums;
using Calnenor.SYROREL.Core.Models.CheckIn;
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class SelectSeatViewModel : MvxViewModel<SelectSeatParameter>
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IKioskService _kioskService;
        private readonly BookingManager _bookingManager;
        private TravellerItem _selectedTraveller;
        private bool _isHelpVisible;

        public SelectSeatViewModel(IMvxNavigationService navigationService, IKioskService kioskService, BookingManager bookingManager)
        {
            _navigationService = navigationService;
            _kioskService = kioskService;
            _bookingManager = bookingManager;
            SelectTravellerCommand = new MvxCommand<TravellerItem>(traveller => SelectedTraveller = traveller);
            OpenHelpCommand = new MvxCommand(() => IsHelpVisible = true);
            CloseHelpCommand = new MvxCommand(() => IsHelpVisible = false);
            CancelCommand = new MvxCommand(() => _navigationService.Close(this));
            ConfirmSelectionCommand = new MvxCommand(async () => await ConfirmSelection());
        }

        public SelectSeatParameter Parameter { get; private set; }
        public IList<TravellerItem> AllTravellers => Parameter.CheckInItems;
        public IList<RowItem> RowItems { get; private set; } = new List<RowItem>();
        public ICommand SelectTravellerCommand { get; }
        public ICommand OpenHelpCommand { get; }
        public ICommand CloseHelpCommand { get; }
        public ICommand CancelCommand { get; }
        public ICommand ConfirmSelectionCommand { get; }

        public TravellerItem SelectedTraveller
        {
            get => _selectedTraveller;
            set
            {
                // Changing traveller repaints, so the new traveller's seat shows as Selected and
                // the previous traveller's seat as Traveller.
                if (SetProperty(ref _selectedTraveller, value))
                    UpdateSeats();
            }
        }

        public bool IsHelpVisible
        {
            get => _isHelpVisible;
            set => SetProperty(ref _isHelpVisible, value);
        }

        public override void Prepare(SelectSeatParameter parameter)
        {
            Parameter = parameter;
            // Setting the field skips the change event and the repaint; the rows are painted once
            // Initialize has built them.
            _selectedTraveller = parameter.CheckInItems[0];
        }

        public override async Task Initialize()
        {
            // Until the map arrives, RowItems is the empty list, so any repaint before then does
            // nothing.
            var seatMap = await _kioskService.GetSeatMap(Parameter.FlightItem.Booking, Parameter.FlightItem.Flight);
            RowItems = seatMap.Rows.Select(CreateRow).ToList();
            UpdateSeats();
        }

        private RowItem CreateRow(SeatMapRow row)
        {
            // Cells 0 and 8 carry the exit marks and cell 4 is the aisle; they have no Seat, so
            // UpdateSeats skips them. The list order is 0, 4, 8, then the seats, so position comes
            // from Column.
            var items = new List<SeatItem>
            {
                new SeatItem { Row = row.Number, Column = 0, IsExit = row.IsExit },
                new SeatItem { Row = row.Number, Column = 4 },
                new SeatItem { Row = row.Number, Column = 8, IsExit = row.IsExit }
            };
            for (var i = 0; i < 6; i++)
            {
                // Seats A-C go to columns 1-3 and D-F to 5-7, skipping the aisle; for example, i =
                // 3 in row 12 gives column 5 and seat "12D". A removed seat ('-') is also marked
                // Unavailable, like 'x'.
                var seat = new SeatItem
                {
                    Row = row.Number,
                    Column = i < 3 ? i + 1 : i + 2,
                    Seat = $"{row.Number}{(char)('A' + i)}",
                    IsRemoved = row.Seats[i] == '-',
                    SeatStatus = row.Seats[i] == 'o' ? SeatStatusType.Available : SeatStatusType.Unavailable
                };
                // seat is declared inside the loop, so each command captures and selects its own
                // cell.
                seat.SelectSeatCommand = new MvxCommand(() => SelectSeat(seat));
                items.Add(seat);
            }
            return new RowItem { Row = row.Number, SeatItems = items };
        }

        /// <summary>An available seat goes to the selected traveller; other seats do nothing.</summary>
        private void SelectSeat(SeatItem seat)
        {
            // A seat held by another traveller of this booking is Traveller, not Available, so it
            // cannot be given twice.
            if (seat.SeatStatus != SeatStatusType.Available)
                return;
            // The traveller's old seat is not cleared here; UpdateSeats turns it back to Available
            // because no traveller holds it any more.
            SelectedTraveller.Seat = seat.Seat;
            UpdateSeats();
        }

        private void UpdateSeats()
        {
            // Only real seats, the cells with a Seat, are repainted.
            foreach (var seat in RowItems.SelectMany(r => r.SeatItems).Where(s => s.Seat != null))
            {
                // The label shows the holder's index, counted from 1, or nothing when no traveller
                // of this booking holds the seat.
                var traveller = AllTravellers.FirstOrDefault(t => t.Seat == seat.Seat);
                seat.Label = traveller?.Index.ToString();
                // Unavailable seats stay unavailable; any other unheld seat resets to Available,
                // which clears an earlier Selected or Traveller mark.
                if (traveller != null)
                    seat.SeatStatus = traveller == SelectedTraveller ? SeatStatusType.Selected : SeatStatusType.Traveller;
                else if (seat.SeatStatus != SeatStatusType.Unavailable)
                    seat.SeatStatus = SeatStatusType.Available;
            }
        }

        private async Task ConfirmSelection()
        {
            // While a traveller still has no seat, confirming only switches to the first such
            // traveller and returns.
            var withoutSeat = AllTravellers.FirstOrDefault(t => t.Seat == null);
            if (withoutSeat != null)
            {
                SelectedTraveller = withoutSeat;
                return;
            }

            var flightItem = Parameter.FlightItem;
            IList<BoardingPass> boardingPasses = null;
            try
            {
                // Seats are sent in AllTravellers order, which follows Booking.Travellers.
                boardingPasses = await _kioskService.CheckIn(flightItem.Booking, flightItem.Flight, AllTravellers.Select(t => t.Seat).ToList());
            }
            catch (InvalidOperationException)
            {
                // Refused (already checked in, or a seat taken meanwhile): the seat page closes with no success page.
            }
            // Refresh runs whether or not check-in succeeded, so the trips pick up the new passes
            // or the server's current state before the page closes.
            await _bookingManager.Refresh();
            await _navigationService.Close(this);
            // A refused check-in ends here, with the seat page closed and no message shown.
            if (boardingPasses == null)
                return;
            // Pairs boarding pass i with traveller i and keeps each traveller's index; the new
            // items start with IsSelected false.
            await _navigationService.Navigate<CheckInSuccessViewModel, IList<TravellerItem>>(
                AllTravellers.Select((t, i) => new TravellerItem(t.Index, t.Traveller, boardingPasses[i])).ToList());
        }
    }
}
