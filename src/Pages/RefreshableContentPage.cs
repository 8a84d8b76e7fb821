/*
 * Base for pages whose subclass assigns PullToRefresh. On appearing, it first styles the bar
 * through the base class and then runs the layout's refresh command.
 */
using MvvmCross.ViewModels;
using Refractored.XamForms.PullToRefresh;

namespace Calnenor.SYROREL.UI.Pages
{
    public abstract class RefreshableContentPage<TViewModel> : BaseContentPage<TViewModel> where TViewModel : class, IMvxViewModel
    {
        protected PullToRefreshLayout PullToRefresh { get; set; }

        // The page refreshes each time it appears, as a pull would.
        protected override void OnAppearing()
        {
            base.OnAppearing();
            var command = PullToRefresh?.RefreshCommand;
            // Skipped while PullToRefresh is unset or disabled, has no command, or its command
            // refuses to run.
            if (PullToRefresh != null && PullToRefresh.IsPullToRefreshEnabled && command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
