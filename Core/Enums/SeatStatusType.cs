/*
 * States that a cell on the seat map can be in while the user chooses seats.
 */
namespace Calnenor.SYROREL.Core.Enums
{
    public enum SeatStatusType
    {
        Available,
        Unavailable,
        Selected,
        Traveller
    }
}
