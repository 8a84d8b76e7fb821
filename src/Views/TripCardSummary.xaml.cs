/*
 * Summary card for a trip, showing its date as separate Day, Month and Year strings, a caption and
 * a booking reference. It also carries an Expanded flag with a toggle command and a menu whose
 * items and command the host provides. Choosing a menu entry runs the command with the card's
 * BindingContext, not with the entry itself.
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;
using XF.Material.Forms.UI;

namespace Calnenor.SYROREL.UI.Views
{
    public partial class TripCardSummary : ContentView
    {
        /// <summary>
        /// Expanded reads false until set, and every other property reads null until bound.
        /// </summary>
        public static BindableProperty
            ExpandedProperty = Create<bool>(nameof(Expanded)),
            DayProperty = Create<string>(nameof(Day)),
            MonthProperty = Create<string>(nameof(Month)),
            YearProperty = Create<string>(nameof(Year)),
            CaptionProperty = Create<string>(nameof(Caption)),
            BookingReferenceProperty = Create<string>(nameof(BookingReference)),
            ToggleExpandedCommandProperty = Create<ICommand>(nameof(ToggleExpandedCommand)),
            TripMenuItemsProperty = Create<IList>(nameof(TripMenuItems)),
            TripItemMenuCommandProperty = Create<ICommand>(nameof(TripItemMenuCommand));

        public bool Expanded { get => (bool)GetValue(ExpandedProperty); set => SetValue(ExpandedProperty, value); }
        public string Day { get => (string)GetValue(DayProperty); set => SetValue(DayProperty, value); }
        public string Month { get => (string)GetValue(MonthProperty); set => SetValue(MonthProperty, value); }
        public string Year { get => (string)GetValue(YearProperty); set => SetValue(YearProperty, value); }
        public string Caption { get => (string)GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }
        public string BookingReference { get => (string)GetValue(BookingReferenceProperty); set => SetValue(BookingReferenceProperty, value); }
        public ICommand ToggleExpandedCommand { get => (ICommand)GetValue(ToggleExpandedCommandProperty); set => SetValue(ToggleExpandedCommandProperty, value); }
        public IList TripMenuItems { get => (IList)GetValue(TripMenuItemsProperty); set => SetValue(TripMenuItemsProperty, value); }
        public ICommand TripItemMenuCommand { get => (ICommand)GetValue(TripItemMenuCommandProperty); set => SetValue(TripItemMenuCommandProperty, value); }

        public TripCardSummary()
        {
            InitializeComponent();
        }

        // The chosen menu item applies to this card's trip (its BindingContext).
        private void Menu_MenuSelected(object sender, MenuSelectedEventArgs e)
        {
            // e is not used: CanExecute and Execute both get the card's BindingContext. A null
            // command does nothing, since ?. gives null, which is not true.
            if (TripItemMenuCommand?.CanExecute(BindingContext) == true)
            {
                TripItemMenuCommand.Execute(BindingContext);
            }
        }

        /// <summary>
        /// Registers name on TripCardSummary, one-way and with no default value. Each name must
        /// match its CLR wrapper, which nameof keeps true.
        /// </summary>
        private static BindableProperty Create<T>(string name)
        {
            return BindableProperty.Create(name, typeof(T), typeof(TripCardSummary));
        }
    }
}
