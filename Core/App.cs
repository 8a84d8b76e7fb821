/*
 * Sets up the app at startup: one shared BookingManager, built through the container so its
 * services are injected, and RootViewModel as the first screen.
 */
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            Mvx.IoCProvider.RegisterSingleton<BookingManager>(() => Mvx.IoCProvider.IoCConstruct<BookingManager>());
            RegisterAppStart<RootViewModel>();
        }
    }
}
