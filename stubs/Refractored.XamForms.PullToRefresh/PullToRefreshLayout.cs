// Stand-in for the Refractored.XamForms.PullToRefresh package (not served here): the refresh layout.
using System.Windows.Input;
using Xamarin.Forms;

namespace Refractored.XamForms.PullToRefresh
{
    public class PullToRefreshLayout : ContentView
    {
        public static BindableProperty IsPullToRefreshEnabledProperty = BindableProperty.Create("IsPullToRefreshEnabled", typeof(bool), typeof(PullToRefreshLayout), true);
        public static BindableProperty RefreshCommandProperty = BindableProperty.Create("RefreshCommand", typeof(ICommand), typeof(PullToRefreshLayout));
        public static BindableProperty IsRefreshingProperty = BindableProperty.Create("IsRefreshing", typeof(bool), typeof(PullToRefreshLayout), false, BindingMode.TwoWay);
        public static BindableProperty RefreshColorProperty = BindableProperty.Create("RefreshColor", typeof(Color), typeof(PullToRefreshLayout), Color.Default);

        public bool IsPullToRefreshEnabled { get => (bool)GetValue(IsPullToRefreshEnabledProperty); set => SetValue(IsPullToRefreshEnabledProperty, value); }
        public ICommand RefreshCommand { get => (ICommand)GetValue(RefreshCommandProperty); set => SetValue(RefreshCommandProperty, value); }
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public Color RefreshColor { get => (Color)GetValue(RefreshColorProperty); set => SetValue(RefreshColorProperty, value); }

        // The user's pull gesture.
        public void Pull()
        {
            // Refreshing starts only through this method: the layout detects no gesture and shows
            // no indicator, so RefreshColor has no effect, unlike the library.
            if (IsPullToRefreshEnabled && RefreshCommand?.CanExecute(null) == true)
            {
                IsRefreshing = true;
                RefreshCommand.Execute(null);
            }
        }
    }
}
