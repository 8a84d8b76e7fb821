/*
 * Find-a-booking screen, and also the base class of the Check-In tab, holding the reference and
 * last-name fields, an error text for each field and a general error message. FindBooking
 * validates the fields, asks BookingManager, which stores a found booking among the trips, and
 * reports when nothing is found. The command closes this screen only on success. Subclasses reuse
 * FindBooking and set ErrorMessage through its protected setter.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.Models;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class FindBookingViewModel : MvxViewModel
    {
        private string _bookingReference;
        private string _lastName;
        private string _bookingReferenceError;
        private string _lastNameError;
        private string _errorMessage;

        public FindBookingViewModel(IMvxNavigationService navigationService, BookingManager bookingManager)
        {
            NavigationService = navigationService;
            BookingManager = bookingManager;
            FindBookingCommand = new MvxCommand(async () =>
            {
                if (await FindBooking() != null)
                    await NavigationService.Close(this);
            });
        }

        protected IMvxNavigationService NavigationService { get; }
        protected BookingManager BookingManager { get; }
        public ICommand FindBookingCommand { get; }

        public string BookingReference
        {
            get => _bookingReference;
            set => SetProperty(ref _bookingReference, value);
        }

        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        public string BookingReferenceError
        {
            get => _bookingReferenceError;
            private set => SetProperty(ref _bookingReferenceError, value);
        }

        public string LastNameError
        {
            get => _lastNameError;
            private set => SetProperty(ref _lastNameError, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            protected set => SetProperty(ref _errorMessage, value);
        }

        /// <summary>Asks for the booking once both fields are filled in; the booking joins the trips.</summary>
        protected async Task<Booking> FindBooking()
        {
            // Both fields are checked on every try, so each one shows its own error at once; blank
            // or whitespace-only input counts as empty.
            BookingReferenceError = string.IsNullOrWhiteSpace(BookingReference) ? "Please enter your booking reference." : null;
            LastNameError = string.IsNullOrWhiteSpace(LastName) ? "Please enter your last name." : null;
            // Clears an earlier not-found message before the new try.
            ErrorMessage = null;
            if (BookingReferenceError != null || LastNameError != null)
                return null;

            // The entered values are passed on unchanged, without trimming.
            var booking = await BookingManager.Find(BookingReference, LastName);
            // The caller gets null both when input is missing and when nothing is found; only the
            // second case sets this message.
            if (booking == null)
                ErrorMessage = "We could not find a booking with that reference and last name.";
            return booking;
        }
    }
}
