/*
 * Starts the app on a private temporary copy of the sample bookings and drives it by text
 * commands, keeping the last screen text in Screen. Tap and Type find an element by its visible
 * text and send its bracketed number; WaitFor polls while the app's timers run. Device actions
 * land in the writer read through Output.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Calnenor.SYROREL.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calnenor.SYROREL.Tests
{
    /// <summary>The app started as the host starts it, on a copy of the sample bookings, used by text.</summary>
    public class PhoneSession
    {
        private readonly StringWriter _output = new StringWriter();

        public PhoneSession()
        {
            BookingsFile = Path.GetTempFileName();
            // GetTempFileName has already created an empty file, so the copy must overwrite it.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "bookings.json"), BookingsFile, true);
            Phone = Phone.Start(BookingsFile, _output);
            Screen = Phone.Screen();
        }

        public Phone Phone { get; }
        public string BookingsFile { get; }
        public string Screen { get; private set; }
        public string Output => _output.ToString();

        public string Command(string line) => Screen = Phone.Command(line);

        /// <summary>Taps the numbered element whose text holds the given text.</summary>
        public string Tap(string text, int occurrence = 0) => Command($"tap {Number(text, occurrence)}");

        /// <summary>
        /// The colon is appended so the field name matches its label, not other text holding the
        /// same words.
        /// </summary>
        public string Type(string field, string text) => Command($"type {Number(field + ":", 0)} {text}");

        /// <summary>Lets the app's timers and animations run until the screen shows the text.</summary>
        public string WaitFor(string text)
        {
            // At most 50 waits of 100 each; the screen is returned whether or not the text
            // appeared, so the caller must assert on it.
            for (var i = 0; i < 50 && !Screen.Contains(text); i++)
            {
                Phone.Wait(100);
                Screen = Phone.Screen();
            }
            return Screen;
        }

        public void AddBooking(string reference, string lastName)
        {
            Tap("Menu");
            Tap("Find a booking");
            Type("Booking reference", reference);
            Type("Last name", lastName);
            Tap("FIND BOOKING");
        }

        private int Number(string text, int occurrence)
        {
            // Each match is a bracketed number plus the text after it up to the next bracket or
            // line end; occurrence counts matching elements from zero.
            var match = Regex.Matches(Screen, @"\[(\d+)\] ([^\[\r\n]*)").Where(m => m.Groups[2].Value.Contains(text)).ElementAtOrDefault(occurrence);
            Assert.True(match != null, $"No '{text}' to tap on:\n{Screen}");
            return int.Parse(match.Groups[1].Value);
        }
    }
}
