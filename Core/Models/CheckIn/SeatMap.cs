using System.Collections.Generic;

namespace Calnenor.SYROREL.Core.Models.CheckIn
{
    public class SeatMap
    {
        public List<SeatMapRow> Rows { get; set; } = new List<SeatMapRow>();
    }

    public class SeatMapRow
    {
        public int Number { get; set; }
        public bool IsExit { get; set; }
        /// <summary>One character per seat A to F: 'o' free, 'x' taken, '-' no seat there.</summary>
        public string Seats { get; set; }
    }
}
