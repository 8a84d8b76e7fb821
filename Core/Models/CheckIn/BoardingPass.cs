/*
 * A boarding pass that the check-in server returns for one traveller on one flight.
 */
namespace Calnenor.SYROREL.Core.Models.CheckIn
{
    public class BoardingPass
    {
        public string TravellerName { get; set; }
        public string FlightNumber { get; set; }
        public string Seat { get; set; }
        /// <summary>The value the QR code carries.</summary>
        public string Code { get; set; }
    }
}
