/*
 * Base page that colours the navigation bar of its nearest NavigationPage ancestor each time it
 * appears. Subclasses pick the colours by overriding PreferredStatusBarStyle, and the colours are
 * read from application resources by key.
 */
using Calnenor.SYROREL.UI.Types;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Pages
{
    public abstract class BaseContentPage<TViewModel> : MvxContentPage<TViewModel> where TViewModel : class, IMvxViewModel
    {
        /// <summary>
        /// Dark by default, which gives a PrimaryWhite bar with PrimaryBlue text in SetPageStyle.
        /// </summary>
        protected virtual StatusBarStyle PreferredStatusBarStyle()
        {
            return StatusBarStyle.Dark;
        }

        // Colours the bar of the NavigationPage hosting this page, if any.
        protected void SetPageStyle()
        {
            var parent = Parent;
            // Walks up the parent chain. If no NavigationPage is found, parent ends as null and
            // the bar is left untouched.
            while (parent != null && !(parent is NavigationPage))
            {
                parent = parent.Parent;
            }
            if (parent is NavigationPage navigationPage)
            {
                var light = PreferredStatusBarStyle() == StatusBarStyle.Light;
                navigationPage.BarBackgroundColor = ResourceColor(light ? "PrimaryBlue" : "PrimaryWhite");
                navigationPage.BarTextColor = light ? Color.White : ResourceColor("PrimaryBlue");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetPageStyle();
        }

        private static Color ResourceColor(string key)
        {
            object value = null;
            // With no current application, a missing key or a value that is not a Color, the
            // result is Color.Default.
            Application.Current?.Resources.TryGetValue(key, out value);
            return value is Color color ? color : Color.Default;
        }
    }
}
