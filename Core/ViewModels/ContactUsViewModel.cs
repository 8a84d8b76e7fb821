/*
 * Contact screen whose two commands hand the fixed phone number or email address to the device to
 * call or to write. Both values are constants, so the view needs no change notifications for them.
 */
using System.Windows.Input;
using Calnenor.SYROREL.Core.Application.Services;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class ContactUsViewModel : MvxViewModel
    {
        public ContactUsViewModel(IDeviceService deviceService)
        {
            CallCommand = new MvxCommand(() => deviceService.Call(TelephoneNumber));
            EmailCommand = new MvxCommand(() => deviceService.Email(EmailAddress));
        }

        public string TelephoneNumber => "0860 123 456";
        public string EmailAddress => "help@calmerel.com";
        public ICommand CallCommand { get; }
        public ICommand EmailCommand { get; }
    }
}
