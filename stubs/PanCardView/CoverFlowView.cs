// Stand-in for the PanCardView package (not served here): the cover flow, one card per item.
using System.Collections;
using Xamarin.Forms;

namespace PanCardView
{
    public class CoverFlowView : StackLayout
    {
        public static BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(CoverFlowView),
            propertyChanged: (b, o, n) => BindableLayout.SetItemsSource(b, (IEnumerable)n));
        public static BindableProperty ItemTemplateProperty = BindableProperty.Create("ItemTemplate", typeof(DataTemplate), typeof(CoverFlowView),
            propertyChanged: (b, o, n) => BindableLayout.SetItemTemplate(b, (DataTemplate)n));
        /// <summary>
        /// IsCyclical and PositionShiftValue are only stored and the items are simply stacked,
        /// where PanCardView shows swipeable cards.
        /// </summary>
        public static BindableProperty IsCyclicalProperty = BindableProperty.Create("IsCyclical", typeof(bool), typeof(CoverFlowView));
        public static BindableProperty PositionShiftValueProperty = BindableProperty.Create("PositionShiftValue", typeof(double), typeof(CoverFlowView));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public bool IsCyclical { get => (bool)GetValue(IsCyclicalProperty); set => SetValue(IsCyclicalProperty, value); }
        public double PositionShiftValue { get => (double)GetValue(PositionShiftValueProperty); set => SetValue(PositionShiftValueProperty, value); }
    }
}
