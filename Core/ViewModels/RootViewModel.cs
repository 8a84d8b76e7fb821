/*
 * Root screen that opens the Trips, Check-In and Menu tabs, in that order, when its command runs.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Calnenor.SYROREL.Core.ViewModels
{
    public class RootViewModel : MvxViewModel
    {
        public RootViewModel(IMvxNavigationService navigationService)
        {
            ShowInitialViewModelsCommand = new MvxCommand(async () =>
            {
                // Each navigation is awaited before the next one starts, so the tabs are added in
                // a fixed order.
                await navigationService.Navigate<TripsViewModel>();
                await navigationService.Navigate<CheckInViewModel>();
                await navigationService.Navigate<MenuViewModel>();
            });
        }

        /// <summary>Shows the tabs Trips, Check-In and Menu.</summary>
        public MvxCommand ShowInitialViewModelsCommand { get; }
    }
}
