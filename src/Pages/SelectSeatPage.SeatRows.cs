/*
 * Builds the template for one row of the seat map. The row is a 40-high grid that overlays two
 * things: a nine-column seat grid filled from the row item's SeatItems, and two thin grey vertical
 * lines set 30 units in from each side.
 */
using Calnenor.SYROREL.UI.Templates;
using Calnenor.SYROREL.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectSeatPage : BaseContentPage<SelectSeatViewModel>
    {
        private DataTemplate CreateSeatRowTemplate()
        {
            // The factory runs each time the template is instantiated, so every row gets its own
            // views, bound to that row's item.
            return new DataTemplate(() =>
            {
                // With no row or column definitions, all children share one cell and are drawn in
                // the order added, so the lines paint over the seat grid.
                var row = new Grid
                {
                    HeightRequest = 40
                };

                var seatGrid = new Grid();
                // Each entry in SeatItems becomes a child, and the template selector resource
                // picks each entry's template.
                seatGrid.SetBinding(BindableLayout.ItemsSourceProperty, "SeatItems");
                seatGrid.SetValue(BindableLayout.ItemTemplateSelectorProperty, FindStaticResource("SeatDataTemplateSelector"));
                seatGrid.HeightRequest = 40;
                seatGrid.Margin = new Thickness(1, 0, 1, 0);
                // The columns are 30 fixed, three star, 40 fixed, three star and 30 fixed, so the
                // star columns split the width left after 100 fixed units.
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                seatGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
                row.Children.Add(seatGrid);

                // Because the seat grid has a 1-unit margin, this line spans x 30 to 31, inside
                // the last unit of the first 30-wide column. The cast requires the Grey3 resource
                // to be a Color.
                var leftLine = new BoxView
                {
                    Margin = new Thickness(30, 0, 0, 0),
                    WidthRequest = 1,
                    BackgroundColor = (Color)FindStaticResource("Grey3"),
                    HorizontalOptions = LayoutOptions.Start
                };
                row.Children.Add(leftLine);

                // Mirrors the left line, sitting 30 units in from the right edge.
                var rightLine = new BoxView
                {
                    Margin = new Thickness(0, 0, 30, 0),
                    WidthRequest = 1,
                    BackgroundColor = (Color)FindStaticResource("Grey3"),
                    HorizontalOptions = LayoutOptions.End
                };
                row.Children.Add(rightLine);

                return row;
            });
        }
    }
}
