/*
 * Lets the user toggle travellers on and off and then share, running the host's ShareCommand and
 * closing the enclosing popup. Selection is stored on each TravellerItem's IsSelected rather than
 * in this view.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class SelectShareTravellersView
    {
        public static BindableProperty
            TravellerItemsProperty = BindableProperty.Create(nameof(TravellerItems), typeof(IList), typeof(SelectShareTravellersView)),
            ShareCommandProperty = BindableProperty.Create(nameof(ShareCommand), typeof(ICommand), typeof(SelectShareTravellersView));

        public IList TravellerItems { get => (IList)GetValue(TravellerItemsProperty); set => SetValue(TravellerItemsProperty, value); }
        public ICommand ShareCommand { get => (ICommand)GetValue(ShareCommandProperty); set => SetValue(ShareCommandProperty, value); }

        public SelectShareTravellersView()
        {
            InitializeComponent();
        }

        private void Traveller_Tapped(object sender, EventArgs e)
        {
            // The tapped row's BindingContext is the item, and other contexts are ignored. A
            // sender that is not a BindableObject throws at the cast.
            if (((BindableObject)sender).BindingContext is TravellerItem item)
            {
                item.IsSelected = !item.IsSelected;
            }
        }

        // Shares, then closes the popup hosting this view.
        private async void Share_Clicked(object sender, EventArgs e)
        {
            if (ShareCommand?.CanExecute(null) == true)
            {
                ShareCommand.Execute(null);
            }
            // The popup is removed whether or not the command ran, and only when it is the direct
            // Parent of this view.
            if (Parent is PopupPage popup)
            {
                await PopupNavigation.Instance.RemovePageAsync(popup);
            }
        }
    }
}
