/*
 * One flight of a booking, with its scheduled and estimated departure, its arrival, and the
 * boarding passes issued once the booking has checked in.
 */
using System;
using System.Collections.Generic;
using Calnenor.SYROREL.Core.Models.CheckIn;

namespace Calnenor.SYROREL.Core.Models
{
    public class Flight
    {
        public string Number { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public DateTime ScheduledDeparture { get; set; }
        public DateTime EstimatedDeparture { get; set; }
        public DateTime Arrival { get; set; }
        /// <summary>One per traveller once the booking has checked in for this flight.</summary>
        public List<BoardingPass> BoardingPasses { get; set; } = new List<BoardingPass>();
        /// <summary>
        /// Counts as delayed only when the estimate is strictly later than the schedule; an earlier
        /// estimate counts as on time.
        /// </summary>
        public bool IsDelayed => EstimatedDeparture > ScheduledDeparture;
    }
}
