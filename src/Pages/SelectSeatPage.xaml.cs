/*
 * Builds a modal seat-selection page in code: a header for the selected traveller, lettered seat
 * columns, scrolling rows bound to RowItems, a confirm button and a help overlay with a seat key.
 * Row and seat views come from template selectors, whose templates must be added to page resources
 * before the selectors look them up.
 */
using Xamarin.Forms;
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using MvvmCross.Forms.Presenters.Attributes;
using Calnenor.SYROREL.UI.Converters;
using Calnenor.SYROREL.UI.Templates;
using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross.Forms.Views;
using FFImageLoading.Svg.Forms;
using Rg.Plugins.Popup.Services;

namespace Calnenor.SYROREL.UI.Pages
{
    [MvxModalPresentation(WrapInNavigationPage = true)]
    public partial class SelectSeatPage : BaseContentPage<SelectSeatViewModel>
    {
        private StackLayout parentStack;

        /// <summary>
        /// Each loader runs whenever its DataTemplate creates content, so every cell gets a fresh
        /// view.
        /// </summary>
        private object LoadLeftExitTemplate() => LeftGlyphTemplate.CreateContent();
        private object LoadRightExitTemplate() => RightGlyphTemplate.CreateContent();
        private object LoadLeftWindowTemplate() => GetFirstColumn();
        private object LoadRightWindowTemplate() => GetLastColumn();
        private object LoadRemovedSeatTemplate() => GetRow();
        private object LoadAisleTemplate() => GetRowLabel();
        private object LoadSeatTemplate() => GetSeat();
        private object LoadRowTemplate() => CreateSeatRowTemplate().CreateContent();

        private async void TravellerSelectorTapped(object sender, EventArgs e)
        {
            // The popup shares this page's view model, so the traveller chosen there is the one seated here.
            await PopupNavigation.Instance.PushAsync(new SelectTravellerPopup(ViewModel));
        }

        private void InitializeComponent()
        {
            var converters = new ResourceDictionary
            {
                { "CheckInItemsToBool", new CheckInItemsToBoolValueConverter() },
                { "SeatStatusToResourcePath", new SeatStatusTypeToResourcePathValueConverter() }
            };

            var legendLabelStyle = new Style(typeof(SvgCachedImage));
            legendLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start });
            legendLabelStyle.Setters.Add(new Setter { Property = FFImageLoading.Forms.CachedImage.AspectProperty, Value = Aspect.AspectFit });
            legendLabelStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            legendLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            var legendResources = new ResourceDictionary { { "LegendLabel", legendLabelStyle } };

            Title = "Select Seat";
            Visual = VisualMarker.Material;
            Resources.Add(converters);

            var columnHeaderStyle = new Style(typeof(Label))
            {
                BasedOn = (Style)FindStaticResource("Heading4")
            };
            columnHeaderStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 5) });
            columnHeaderStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            Resources.Add("ColumnHeaderStyle", columnHeaderStyle);

            Resources.Add("LeftExitTemplate", new DataTemplate(LoadLeftExitTemplate));
            Resources.Add("RightExitTemplate", new DataTemplate(LoadRightExitTemplate));
            Resources.Add("LeftWindowTemplate", new DataTemplate(LoadLeftWindowTemplate));
            Resources.Add("RightWindowTemplate", new DataTemplate(LoadRightWindowTemplate));
            Resources.Add("RemovedSeatTemplate", new DataTemplate(LoadRemovedSeatTemplate));
            Resources.Add("AisleTemplate", new DataTemplate(LoadAisleTemplate));
            Resources.Add("SeatTemplate", new DataTemplate(LoadSeatTemplate));
            Resources.Add("RowTemplate", new DataTemplate(LoadRowTemplate));

            var rowDataTemplateSelector = new RowDataTemplateSelector
            {
                RowTemplate = (DataTemplate)FindStaticResource("RowTemplate")
            };
            Resources.Add("RowDataTemplateSelector", rowDataTemplateSelector);

            var seatDataTemplateSelector = new SeatDataTemplateSelector
            {
                LeftExitTemplate = (DataTemplate)FindStaticResource("LeftExitTemplate"),
                RightExitTemplate = (DataTemplate)FindStaticResource("RightExitTemplate"),
                AisleTemplate = (DataTemplate)FindStaticResource("AisleTemplate"),
                SeatTemplate = (DataTemplate)FindStaticResource("SeatTemplate"),
                RemovedSeatTemplate = (DataTemplate)FindStaticResource("RemovedSeatTemplate"),
                LeftWindowTemplate = (DataTemplate)FindStaticResource("LeftWindowTemplate"),
                RightWindowTemplate = (DataTemplate)FindStaticResource("RightWindowTemplate")
            };
            Resources.Add("SeatDataTemplateSelector", seatDataTemplateSelector);

            var cancelItem = new ToolbarItem { Text = "Cancel" };
            cancelItem.SetBinding(MenuItem.CommandProperty, "CancelCommand");
            ToolbarItems.Add(cancelItem);

            var layout = new AbsoluteLayout();

            var mainGrid = new Grid { RowSpacing = 0 };
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Selected traveller header
            var travellerHeader = new Grid
            {
                BackgroundColor = (Color)FindStaticResource("Blue4"),
                Padding = new Thickness(5)
            };
            Grid.SetRow(travellerHeader, 0);
            travellerHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            travellerHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            travellerHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
            travellerHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            travellerHeader.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });
            travellerHeader.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });

            var travellerIcon = new Label
            {
                FontFamily = (OnPlatform<string>)FindStaticResource("GlyphFontFamily"),
                Text = "\uF111",
                FontSize = 40,
                TextColor = (Color)FindStaticResource("Blue5"),
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetRowSpan(travellerIcon, 2);
            travellerHeader.Children.Add(travellerIcon);

            var travellerIndex = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindStaticResource("Heading3W")
            };
            Grid.SetRowSpan(travellerIndex, 2);
            travellerIndex.SetBinding(Label.TextProperty, "SelectedTraveller.Index");
            travellerHeader.Children.Add(travellerIndex);

            var travellerName = new Label
            {
                Style = (Style)FindStaticResource("Heading3W"),
                VerticalTextAlignment = TextAlignment.End,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(travellerName, 1);
            travellerName.SetBinding(Label.TextProperty, "SelectedTraveller.Name");
            travellerHeader.Children.Add(travellerName);

            var seatDescription = new Label
            {
                Style = (Style)FindStaticResource("ElementCopyW"),
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(0, -6, 0, 0)
            };
            Grid.SetColumn(seatDescription, 1);
            Grid.SetRow(seatDescription, 1);
            seatDescription.SetBinding(Label.TextProperty, "SelectedTraveller.SeatDescription");
            travellerHeader.Children.Add(seatDescription);

            var travellerSelector = new Label
            {
                FontFamily = (OnPlatform<string>)FindStaticResource("GlyphFontFamily"),
                Text = "\uE804",
                FontSize = 40,
                TextColor = (Color)FindStaticResource("PrimaryWhite"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(travellerSelector, 2);
            Grid.SetRowSpan(travellerSelector, 2);
            travellerSelector.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Parameter.CheckInItems", converter: (IValueConverter)FindStaticResource("CheckInItemsToBool")));
            var travellerSelectorTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            travellerSelectorTap.Tapped += TravellerSelectorTapped;
            travellerSelector.GestureRecognizers.Add(travellerSelectorTap);
            travellerHeader.Children.Add(travellerSelector);

            var helpIcon = new Label
            {
                FontFamily = (OnPlatform<string>)FindStaticResource("GlyphFontFamily"),
                Text = "\uE803",
                FontSize = 35,
                TextColor = (Color)FindStaticResource("PrimaryWhite"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(helpIcon, 3);
            Grid.SetRowSpan(helpIcon, 2);
            var helpTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            helpTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenHelpCommand");
            helpIcon.GestureRecognizers.Add(helpTap);
            travellerHeader.Children.Add(helpIcon);

            mainGrid.Children.Add(travellerHeader);

            // Seat column headers
            var columnHeaders = new Grid
            {
                BackgroundColor = (Color)FindStaticResource("Grey6")
            };
            Grid.SetRow(columnHeaders, 1);
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            columnHeaders.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });

            void AddColumnHeader(string text, int column)
            {
                var header = new Label
                {
                    Text = text,
                    Style = (Style)FindStaticResource("ColumnHeaderStyle")
                };
                Grid.SetColumn(header, column);
                columnHeaders.Children.Add(header);
            }

            AddColumnHeader("A", 1);
            AddColumnHeader("B", 2);
            AddColumnHeader("C", 3);
            AddColumnHeader("D", 5);
            AddColumnHeader("E", 6);
            AddColumnHeader("F", 7);

            var headerSeparator = new BoxView
            {
                Color = Color.Silver,
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumnSpan(headerSeparator, 9);
            columnHeaders.Children.Add(headerSeparator);

            mainGrid.Children.Add(columnHeaders);

            // Seat rows
            var rowsScrollView = new ScrollView();
            Grid.SetRow(rowsScrollView, 2);
            parentStack = new StackLayout
            {
                BackgroundColor = (Color)FindStaticResource("Grey6"),
                Spacing = 0
            };
            parentStack.SetBinding(BindableLayout.ItemsSourceProperty, "RowItems");
            BindableLayout.SetItemTemplateSelector(parentStack, (DataTemplateSelector)FindStaticResource("RowDataTemplateSelector"));
            rowsScrollView.Content = parentStack;
            mainGrid.Children.Add(rowsScrollView);

            // Footer
            var footerBackground = new BoxView
            {
                BackgroundColor = (Color)FindStaticResource("PrimaryWhite")
            };
            Grid.SetRow(footerBackground, 3);
            mainGrid.Children.Add(footerBackground);

            var footerSeparator = new BoxView
            {
                Color = Color.Silver,
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(footerSeparator, 3);
            mainGrid.Children.Add(footerSeparator);

            var footer = new StackLayout
            {
                Style = (Style)FindStaticResource("Container")
            };
            Grid.SetRow(footer, 3);
            var confirmButton = new Button
            {
                Style = (Style)FindStaticResource("PrimaryButtonLarge"),
                Text = "CONFIRM SELECTION"
            };
            confirmButton.SetBinding(Button.CommandProperty, "ConfirmSelectionCommand");
            footer.Children.Add(confirmButton);
            mainGrid.Children.Add(footer);

            layout.Children.Add(mainGrid);

            // Help overlay
            var helpOverlay = new Grid
            {
                RowSpacing = 0,
                BackgroundColor = Color.Transparent
            };
            AbsoluteLayout.SetLayoutBounds(helpOverlay, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(helpOverlay, AbsoluteLayoutFlags.All);
            helpOverlay.SetBinding(VisualElement.IsVisibleProperty, "IsHelpVisible");

            helpOverlay.Children.Add(new BoxView
            {
                BackgroundColor = Color.Black,
                Opacity = 0.5
            });

            var legendGrid = new Grid
            {
                Resources = legendResources
            };
            legendGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            legendGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(140) });
            legendGrid.RowDefinitions.Add(new RowDefinition());
            legendGrid.RowDefinitions.Add(new RowDefinition());
            legendGrid.RowDefinitions.Add(new RowDefinition());
            legendGrid.RowDefinitions.Add(new RowDefinition());
            legendGrid.RowDefinitions.Add(new RowDefinition());

            var legendTitle = new Label
            {
                Text = "Seat selection key",
                Style = (Style)FindStaticResource("Heading3"),
                VerticalTextAlignment = TextAlignment.Start
            };
            Grid.SetColumnSpan(legendTitle, 2);
            legendGrid.Children.Add(legendTitle);

            var closeHelpIcon = new Label
            {
                FontFamily = (OnPlatform<string>)FindStaticResource("GlyphFontFamily"),
                Text = "\uE805",
                FontSize = 30,
                TextColor = (Color)FindStaticResource("PrimaryGreen"),
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, -5, 0)
            };
            Grid.SetColumn(closeHelpIcon, 1);
            var closeHelpTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            closeHelpTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseHelpCommand");
            closeHelpIcon.GestureRecognizers.Add(closeHelpTap);
            legendGrid.Children.Add(closeHelpIcon);

            void AddLegendEntry(int row, string imageSource, string text)
            {
                var image = new SvgCachedImage
                {
                    Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(imageSource)
                };
                Grid.SetRow(image, row);
                image.SetBinding(Grid.ColumnProperty, "Column");
                image.Style = legendLabelStyle;
                legendGrid.Children.Add(image);

                var label = new Label
                {
                    Text = text,
                    VerticalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("ElementCopy")
                };
                Grid.SetColumn(label, 1);
                Grid.SetRow(label, row);
                Grid.SetColumnSpan(label, 2);
                legendGrid.Children.Add(label);
            }

            AddLegendEntry(1, "resource://Calnenor.SYROREL.UI.Resources.Images.selected-seat-active.svg", "Selected");
            AddLegendEntry(2, "resource://Calnenor.SYROREL.UI.Resources.Images.available-seat-inactive.svg", "Standard front");
            AddLegendEntry(3, "resource://Calnenor.SYROREL.UI.Resources.Images.selected-seat-traveller.svg", "Traveller");
            AddLegendEntry(4, "resource://Calnenor.SYROREL.UI.Resources.Images.unavailable-seat.svg", "Unavailable");

            var legendFrame = new Frame
            {
                HasShadow = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(35, 0),
                Padding = new Thickness(20),
                Content = legendGrid
            };
            helpOverlay.Children.Add(legendFrame);

            layout.Children.Add(helpOverlay);

            Content = layout;
        }

        /// <summary>
        /// Checks page resources (including merged converters) first, then application resources,
        /// where a missing key throws.
        /// </summary>
        private object FindStaticResource(string key)
        {
            return Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];
        }
    }
}
