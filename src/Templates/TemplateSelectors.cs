/*
 * Selectors that choose, per list item, which DataTemplate a list uses. Most choose by the item's
 * runtime type; the seat selector chooses by column. The templates are assigned as properties
 * beforehand, and an unassigned one yields null.
 */
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using Calnenor.SYROREL.Core.ViewModels.Items;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Templates
{
    public class TripItemTemplateDataSelector : DataTemplateSelector
    {
        public DataTemplate TripItemTemplate { get; set; }
        public DataTemplate TripDateSectionHeaderTemplate { get; set; }
        public DataTemplate PastTripsSectionHeaderTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any item that is neither a TripItem nor a TripDateSectionHeaderItem, null included,
            // gets the past-trips header template.
            switch (item)
            {
                case TripItem _: return TripItemTemplate;
                case TripDateSectionHeaderItem _: return TripDateSectionHeaderTemplate;
                default: return PastTripsSectionHeaderTemplate;
            }
        }
    }

    public class MenuItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MenuItemTemplate { get; set; }
        public DataTemplate SeperatorTemplate { get; set; }

        /// <summary>
        /// Anything that is not a menu item, null included, is given SeperatorTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
            item is Core.ViewModels.Items.MenuItem ? MenuItemTemplate : SeperatorTemplate;
    }

    public class RowDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RowTemplate { get; set; }

        /// <summary>
        /// Every item gets the same template, whatever its type.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => RowTemplate;
    }

    public class SeatDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LeftExitTemplate { get; set; }
        public DataTemplate RightExitTemplate { get; set; }
        public DataTemplate LeftWindowTemplate { get; set; }
        public DataTemplate RightWindowTemplate { get; set; }
        public DataTemplate RemovedSeatTemplate { get; set; }
        public DataTemplate AisleTemplate { get; set; }
        public DataTemplate SeatTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A non-SeatItem throws InvalidCastException here. A null item passes the cast and
            // then throws NullReferenceException at seat.Column.
            var seat = (SeatItem)item;
            // Columns 0 and 8 take the left and right edge templates and column 4 the aisle.
            // IsRemoved is only checked in the other columns. For example, column 8 with IsExit
            // gives RightExitTemplate, and column 3 with IsRemoved gives RemovedSeatTemplate.
            switch (seat.Column)
            {
                case 0: return seat.IsExit ? LeftExitTemplate : LeftWindowTemplate;
                case 4: return AisleTemplate;
                case 8: return seat.IsExit ? RightExitTemplate : RightWindowTemplate;
                default: return seat.IsRemoved ? RemovedSeatTemplate : SeatTemplate;
            }
        }
    }
}
