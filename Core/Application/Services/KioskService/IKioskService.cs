using System.Collections.Generic;
using System.Threading.Tasks;
using Calnenor.SYROREL.Core.Models;
using Calnenor.SYROREL.Core.Models.CheckIn;

namespace Calnenor.SYROREL.Core.Application.Services.KioskService
{
    /// <summary>The airline's check-in server.</summary>
    public interface IKioskService
    {
        /// <summary>The booking with that reference and a traveller of that last name, else null.</summary>
        Task<Booking> FindBooking(string reference, string lastName);

        Task<SeatMap> GetSeatMap(Booking booking, Flight flight);

        /// <summary>
        /// Checks in every traveller of the booking, seats[i] being Travellers[i]'s seat; a refusal
        /// (already checked in, a seat not free) throws InvalidOperationException.
        /// </summary>
        Task<IList<BoardingPass>> CheckIn(Booking booking, Flight flight, IList<string> seats);
    }
}
