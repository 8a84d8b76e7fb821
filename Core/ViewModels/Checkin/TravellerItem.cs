/*
 * One traveller as shown on the seat, success and flight detail pages, with the seat picked for
 * them, an optional boarding pass and a tick used for sharing. An item built from a boarding pass
 * starts with that pass's seat.
 */
using Calnenor.SYROREL.Core.Models;
using Calnenor.SYROREL.Core.Models.CheckIn;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels.Checkin
{
    public class TravellerItem : MvxNotifyPropertyChanged
    {
        private string _seat;
        private bool _isSelected;

        public TravellerItem(int index, Traveller traveller, BoardingPass boardingPass = null)
        {
            Index = index;
            Traveller = traveller;
            BoardingPass = boardingPass;
            _seat = boardingPass?.Seat;
        }

        /// <summary>The traveller's place in the booking, from 1.</summary>
        public int Index { get; }
        public Traveller Traveller { get; }
        public BoardingPass BoardingPass { get; }
        public string Name => Traveller.Name;
        public string SeatDescription => Seat == null ? "No seat selected" : $"Seat {Seat}";

        public string Seat
        {
            get => _seat;
            set
            {
                // SeatDescription is derived from Seat, so it is announced only when the seat
                // actually changed.
                if (SetProperty(ref _seat, value))
                    RaisePropertyChanged(nameof(SeatDescription));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
