/*
 * Book-a-flight screen: continuing opens the airline's booking website on the device and closes
 * this screen, while cancelling only closes it.
 */
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class FlightBookingViewModel : MvxViewModel
    {
        public FlightBookingViewModel(IMvxNavigationService navigationService, IDeviceService deviceService)
        {
            CancelCommand = new MvxCommand(() => navigationService.Close(this));
            ContinueCommand = new MvxCommand(() =>
            {
                deviceService.OpenUrl("https://www.airline.example");
                navigationService.Close(this);
            });
        }

        public ICommand CancelCommand { get; }
        public ICommand ContinueCommand { get; }
    }
}
