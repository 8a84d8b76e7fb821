/*
 * Draws a dashed horizontal line from forty 6-by-1 dashes spaced 4 apart, with 10 of padding at
 * each end. That spans 40×6 + 39×4 + 20 = 416 units, and clipping hides whatever exceeds the
 * view's width.
 */
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Views
{
    public class HorizontalDashedLinesView : ContentView
    {
        public HorizontalDashedLinesView()
        {
            var dashes = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 4, Padding = new Thickness(10, 0) };
            for (var i = 0; i < 40; i++)
            {
                var dash = new BoxView { WidthRequest = 6, HeightRequest = 1, VerticalOptions = LayoutOptions.Center };
                // A dynamic resource, so a changed Grey3 resource recolours the dashes.
                dash.SetDynamicResource(BoxView.ColorProperty, "Grey3");
                dashes.Children.Add(dash);
            }
            SetDynamicResource(BackgroundColorProperty, "PrimaryWhite");
            IsClippedToBounds = true;
            Content = dashes;
        }
    }
}
