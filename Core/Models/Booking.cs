/*
 * A booking found by reference, with its travellers and flights; both lists are empty rather than
 * null by default.
 */
using System.Collections.Generic;

namespace Calnenor.SYROREL.Core.Models
{
    public class Booking
    {
        public string Reference { get; set; }
        public List<Traveller> Travellers { get; set; } = new List<Traveller>();
        public List<Flight> Flights { get; set; } = new List<Flight>();
    }
}
