/*
 * Builds the views that make up the seat map's grid. White filler cells sit in columns 0 and 8,
 * and a row label sits in column 4. Each seat cell is a small grid that stacks a status image and
 * a seat label, takes its outer column from a bound Column value, and sends taps to a bound
 * SelectSeatCommand. Resources are read from the application dictionary, except the status
 * converter, which is looked up through FindStaticResource.
 */
using System;
using FFImageLoading.Svg.Forms;
using Calnenor.SYROREL.Core.Models.CheckIn;
using Calnenor.SYROREL.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Pages
{
    public partial class SelectSeatPage : BaseContentPage<SelectSeatViewModel>
    {
        public SelectSeatPage()
        {
            // Loads the page's XAML-defined content.
            InitializeComponent();
        }

        #region Template View Definitions
        private View GetFirstColumn()
        {
            // Fills column 0 with the PrimaryWhite colour. The resource lookup and cast throw if
            // the key is missing or is not a Color.
            var view = new ContentView()
            {
                BackgroundColor = (Color)Application.Current.Resources["PrimaryWhite"]
            };
            Grid.SetColumn(view, 0);
            return view;
        }

        private View GetLastColumn()
        {
            // Same as the first column, but fixed to column 8.
            var view = new ContentView()
            {
                BackgroundColor = (Color)Application.Current.Resources["PrimaryWhite"]
            };
            Grid.SetColumn(view, 8);
            return view;
        }

        private View GetRow()
        {
            // Has no content of its own; it only takes its column from the bound Column value.
            var view = new ContentView();
            view.SetBinding(Grid.ColumnProperty, new Binding("Column"));
            return view;
        }

        private View GetRowLabel()
        {
            // Centred in column 4, with its text bound to the Row value of the binding context.
            var label = new Label()
            {
                Style = (Style)Application.Current.Resources["Heading6"],
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center
            };
            label.SetBinding(Label.TextProperty, new Binding("Row"));
            Grid.SetColumn(label, 4);
            return label;
        }

        private View GetSeat()
        {
            var tapGestureRecognizer = new TapGestureRecognizer()
            {
                NumberOfTapsRequired = 1
            };
            // No CommandParameter is set, so SelectSeatCommand runs with a null parameter.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectSeatCommand"));

            var seatImage = new SvgCachedImage()
            {
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
                HeightRequest = 50
            };
            Grid.SetRow(seatImage, 0);
            Grid.SetColumn(seatImage, 0);
            // SeatStatus is turned into an image path by the page's SeatStatusToResourcePath
            // converter, so any change in status values must be reflected in that resource.
            seatImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("SeatStatus")
            {
                Converter = (IValueConverter)FindStaticResource("SeatStatusToResourcePath")
            });

            // Uses the same cell (row 0, column 0) as the image and is added after it, so it draws
            // on top of the image.
            var seatLabel = new Label()
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = (Color)Application.Current.Resources["PrimaryWhite"],
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Style = (Style)Application.Current.Resources["Heading6"]
            };
            Grid.SetRow(seatLabel, 0);
            Grid.SetColumn(seatLabel, 0);
            seatLabel.SetBinding(Label.TextProperty, new Binding("Label"));

            var seat = new Grid()
            {
                GestureRecognizers =
                {
                    tapGestureRecognizer
                },
                Children =
                {
                    seatImage,
                    seatLabel
                }
            };
            // The bound Column places the whole seat, with its image and label, in the outer
            // grid's column.
            seat.SetBinding(Grid.ColumnProperty, new Binding("Column"));
            return seat;
        }
        #endregion
    }
}
