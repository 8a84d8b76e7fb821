// Stands in for the phone that hosts the app: its platform, screen and own features.
using System;
using System.IO;
using System.Text;

namespace Calnenor.SYROREL.Host
{
    public static class Program
    {
        /// <summary>Starts the app and reads commands from standard input until it ends or says quit.</summary>
        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            var bookings = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "bookings.json");
            var phone = Phone.Start(bookings, Console.Out);
            Console.WriteLine(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine(phone.Command(line));
            }
        }
    }
}
