/*
 * Builds data templates that place a fixed glyph label in grid column 0 or column 8, both sharing
 * one label factory styled from static resources.
 */
using Calnenor.SYROREL.Core.ViewModels;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Pages
{
    public partial class SelectSeatPage : BaseContentPage<SelectSeatViewModel>
    {
        /// <summary>
        /// A new template is created on each property read, and its factory builds a fresh label
        /// each time it is instantiated.
        /// </summary>
        private DataTemplate LeftGlyphTemplate => new DataTemplate(() => CreateGlyphLabel("\uF100", 0));

        private DataTemplate RightGlyphTemplate => new DataTemplate(() => CreateGlyphLabel("\uF101", 8));

        /// <summary>
        /// The casts require each named resource to resolve to the matching type.
        /// </summary>
        private Label CreateGlyphLabel(string glyph, int column)
        {
            var label = new Label
            {
                FontFamily = (OnPlatform<string>)FindStaticResource("GlyphFontFamily"),
                Text = glyph,
                FontSize = 20,
                TextColor = (Color)FindStaticResource("PrimaryGrey"),
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                BackgroundColor = (Color)FindStaticResource("PrimaryWhite")
            };
            // The column only takes effect when the label's parent is a Grid.
            Grid.SetColumn(label, column);
            return label;
        }
    }
}
