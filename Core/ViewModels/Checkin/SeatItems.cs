using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Enums;
using Calnenor.SYROREL.Core.ViewModels.Items;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels.Checkin
{
    /// <summary>What the seat page is opened with: the flight and the travellers to check in.</summary>
    public class SelectSeatParameter
    {
        public SelectSeatParameter(FlightItem flightItem)
        {
            FlightItem = flightItem;
            CheckInItems = flightItem.Booking.Travellers.Select((t, i) => new TravellerItem(i + 1, t)).ToList();
        }

        public FlightItem FlightItem { get; }
        public IList<TravellerItem> CheckInItems { get; }
    }

    public class RowItem
    {
        public int Row { get; set; }
        public IList<SeatItem> SeatItems { get; set; }
    }

    /// <summary>
    /// One cell of a seat row: column 0 and 8 are windows or exits, 4 the aisle with the row number,
    /// 1-3 and 5-7 the seats A-C and D-F.
    /// </summary>
    public class SeatItem : MvxNotifyPropertyChanged
    {
        private string _label;
        private SeatStatusType _seatStatus;

        public int Row { get; set; }
        public int Column { get; set; }
        public bool IsExit { get; set; }
        public bool IsRemoved { get; set; }
        public string Seat { get; set; }
        public ICommand SelectSeatCommand { get; set; }

        /// <summary>The index of the traveller in the seat.</summary>
        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public SeatStatusType SeatStatus
        {
            get => _seatStatus;
            set => SetProperty(ref _seatStatus, value);
        }
    }
}
