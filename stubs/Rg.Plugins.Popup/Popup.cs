// Stand-in for the Rg.Plugins.Popup package (not served here): the popup page and its stack.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new Stack();

        class Stack : IPopupNavigation
        {
            readonly List<PopupPage> pages = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => pages;

            /// <summary>
            /// The animate argument is ignored and nothing is drawn: the page is only listed,
            /// parented to the application and sent Appearing, rather than displayed.
            /// </summary>
            public Task PushAsync(PopupPage page, bool animate = true)
            {
                pages.Add(page);
                page.Parent = Application.Current;
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true) => RemovePageAsync(pages.LastOrDefault(), animate);

            public Task RemovePageAsync(PopupPage page, bool animate = true)
            {
                if (!pages.Remove(page))
                {
                    return Task.FromException(new InvalidOperationException("That popup is not open."));
                }
                page.SendDisappearing();
                page.Parent = null;
                return Task.CompletedTask;
            }
        }
    }
}
