// Stand-in for the airline's check-in server: bookings, seat maps and check-in from a JSON file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Calnenor.SYROREL.Core.Application.Services.KioskService;
using Calnenor.SYROREL.Core.Models;
using Calnenor.SYROREL.Core.Models.CheckIn;

namespace KioskServer
{
    public class KioskServer : IKioskService
    {
        private static readonly JsonSerializerOptions Options = new() { PropertyNameCaseInsensitive = true };
        private readonly string _file;
        // Times in the file are minutes from this moment.
        private readonly DateTime _start = DateTime.Now;
        // Boarding passes by "REFERENCE|FLIGHT NUMBER".
        private readonly Dictionary<string, List<BoardingPass>> _checkIns = new();

        public KioskServer(string bookingsFile)
        {
            _file = bookingsFile;
        }

        public Task<Booking> FindBooking(string reference, string lastName)
        {
            var b = Load().Bookings.FirstOrDefault(x => Same(x.Reference, reference) && x.Travellers.Any(t => Same(t.LastName, lastName)));
            return Task.FromResult(b == null ? null : new Booking
            {
                Reference = b.Reference,
                Travellers = b.Travellers,
                Flights = b.Flights.Select(f => new Flight
                {
                    Number = f.Number,
                    From = f.From,
                    To = f.To,
                    ScheduledDeparture = _start.AddMinutes(f.Departure),
                    EstimatedDeparture = _start.AddMinutes(f.Departure + f.Delay),
                    Arrival = _start.AddMinutes(f.Departure + f.Delay + f.Duration),
                    BoardingPasses = Passes(b, f)
                }).ToList()
            });
        }

        public Task<SeatMap> GetSeatMap(Booking booking, Flight flight)
        {
            var data = Load();
            return Task.FromResult(Map(data, Find(data, booking, flight).F));
        }

        public Task<IList<BoardingPass>> CheckIn(Booking booking, Flight flight, IList<string> seats)
        {
            var data = Load();
            var (b, f) = Find(data, booking, flight);
            seats = seats?.Select(s => s?.Trim().ToUpperInvariant()).ToList();
            if (seats?.Count != b.Travellers.Count)
            {
                throw new InvalidOperationException($"{b.Travellers.Count} seats needed.");
            }
            lock (_checkIns)
            {
                if (_checkIns.ContainsKey(Key(b, f)))
                {
                    throw new InvalidOperationException($"{b.Reference} has already checked in for {f.Number}.");
                }
                var map = Map(data, f);
                var bad = seats.Where((s, i) => !(Locate(map, s) is (SeatMapRow row, var c) && row.Seats[c] == 'o') || seats.IndexOf(s) != i);
                if (bad.Any())
                {
                    throw new InvalidOperationException($"Seat {bad.First()} is not free.");
                }
                var departure = _start.AddMinutes(f.Departure).ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture);
                var passes = b.Travellers.Select((t, i) => new BoardingPass
                {
                    TravellerName = t.Name,
                    FlightNumber = f.Number,
                    Seat = seats[i],
                    Code = $"{b.Reference}|{f.Number}|{t.LastName}/{t.FirstName}|{seats[i]}|{departure}".ToUpperInvariant()
                }).ToList();
                _checkIns[Key(b, f)] = passes;
                return Task.FromResult<IList<BoardingPass>>(passes.ToList());
            }
        }

        private Data Load() => JsonSerializer.Deserialize<Data>(File.ReadAllText(_file), Options);

        private static bool Same(string a, string b) => a != null && b != null && a.Trim().Equals(b.Trim(), StringComparison.OrdinalIgnoreCase);

        private static string Key(BookingData b, FlightData f) => $"{b.Reference}|{f.Number}".ToUpperInvariant();

        private static (BookingData B, FlightData F) Find(Data data, Booking booking, Flight flight)
        {
            var b = data.Bookings.FirstOrDefault(x => Same(x.Reference, booking?.Reference));
            var f = b?.Flights.FirstOrDefault(x => Same(x.Number, flight?.Number));
            return f != null ? (b, f) : throw new InvalidOperationException($"Unknown booking {booking?.Reference} or flight {flight?.Number}.");
        }

        private List<BoardingPass> Passes(BookingData b, FlightData f)
        {
            lock (_checkIns)
            {
                return _checkIns.TryGetValue(Key(b, f), out var passes) ? passes.ToList() : new();
            }
        }

        // The seat map with the seats of all check-ins recorded for this flight (same number and departure) taken.
        private SeatMap Map(Data data, FlightData flight)
        {
            var map = new SeatMap { Rows = data.SeatMaps[flight.SeatMap] };
            var taken = data.Bookings.SelectMany(b => b.Flights.Where(f => f.Number == flight.Number && f.Departure == flight.Departure).SelectMany(f => Passes(b, f)));
            foreach (var (row, column) in taken.Select(p => Locate(map, p.Seat)).Where(l => l.Row != null))
            {
                row.Seats = row.Seats.Remove(column, 1).Insert(column, "x");
            }
            return map;
        }

        // The row and column (0 for A .. 5 for F) of a seat like "12C"; no row when the map lacks it.
        private static (SeatMapRow Row, int Column) Locate(SeatMap map, string seat)
        {
            var n = 0;
            var row = seat?.Length > 1 && int.TryParse(seat[..^1], out n) && seat == $"{n}{seat[^1]}" ? map.Rows.FirstOrDefault(r => r.Number == n) : null;
            var column = row == null ? -1 : seat[^1] - 'A';
            return column >= 0 && column < row.Seats.Length ? (row, column) : (null, -1);
        }

        private sealed record Data(Dictionary<string, List<SeatMapRow>> SeatMaps, List<BookingData> Bookings);

        private sealed record BookingData(string Reference, List<Traveller> Travellers, List<FlightData> Flights);

        private sealed record FlightData(string Number, string From, string To, int Departure, int Delay, int Duration, string SeatMap);
    }
}
