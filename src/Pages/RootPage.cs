using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxTabbedPagePresentation(TabbedPosition.Root, WrapInNavigationPage = true)]
    public class RootPage : MvxTabbedPage<RootViewModel>
    {
        private bool _hasTabs;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The tabs are presented into this page, so they follow once it is on screen.
            if (!_hasTabs)
            {
                _hasTabs = true;
                ViewModel.ShowInitialViewModelsCommand.Execute();
            }
        }
    }
}
