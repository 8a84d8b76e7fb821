/*
 * Holds the value converters that XAML bindings use. Each derives from one base that stores a
 * conversion delegate, calls it in Convert, and throws in ConvertBack. Subclasses pass a lambda to
 * the base constructor and share helpers for non-empty strings, non-empty sequences and SVG
 * resource paths.
 */
using System;
using System.Collections;
using System.Globalization;
using Calnenor.SYROREL.Core.Enums;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Converters
{
    // One-way converters: each passes its conversion to the base; ConvertBack is not supported.
    public abstract class OneWayValueConverter : IValueConverter
    {
        private readonly Func<object, object, CultureInfo, object> convert;

        /// <summary>
        /// The one-argument form is wrapped into the three-argument form, ignoring the parameter
        /// and culture.
        /// </summary>
        protected OneWayValueConverter(Func<object, object> convert) => this.convert = (value, parameter, culture) => convert(value);

        protected OneWayValueConverter(Func<object, object, CultureInfo, object> convert) => this.convert = convert;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => convert(value, parameter, culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

        /// <summary>
        /// Only the first element is probed with MoveNext. A non-empty string is IEnumerable and so
        /// counts as having items; null gives false.
        /// </summary>
        protected static bool HasItems(object value) => value is IEnumerable items && items.GetEnumerator().MoveNext();

        protected static bool HasString(object value) => !string.IsNullOrEmpty(value as string);

        protected static string Image(string name) => $"resource://Calnenor.SYROREL.UI.Resources.Images.{name}.svg";
    }

    // A leading "{}" is the XAML escape of a format that starts with a brace.
    public class StringFormatValueConverter : OneWayValueConverter
    {
        public StringFormatValueConverter() : base((value, parameter, culture) =>
            value == null ? string.Empty : string.Format(culture, ((string)parameter).StartsWith("{}") ? ((string)parameter).Substring(2) : (string)parameter, value)) { }
    }

    // The year only when it is not the current one.
    public class StringYearValueConverter : OneWayValueConverter
    {
        public StringYearValueConverter() : base((value, parameter, culture) =>
            value is DateTime date && date.Year != DateTime.Now.Year ? string.Format(culture, (string)parameter, date) : string.Empty) { }
    }

    public class StringToUpperCaseValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// Null stays null, and other values are upper-cased with the binding culture.
        /// </summary>
        public StringToUpperCaseValueConverter() : base((value, parameter, culture) => value?.ToString().ToUpper(culture)) { }
    }

    public class InverseBooleanValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// Only a boxed true gives false. Null, false and any non-boolean give true.
        /// </summary>
        public InverseBooleanValueConverter() : base(value => !(value is true)) { }
    }

    public class HasStringValueConverter : OneWayValueConverter
    {
        public HasStringValueConverter() : base(value => HasString(value)) { }
    }

    public class NotNullOrEmptyStringValueConverter : HasStringValueConverter { }

    public class InverseHasStringValueConverter : OneWayValueConverter
    {
        public InverseHasStringValueConverter() : base(value => !HasString(value)) { }
    }

    public class IsNullOrEmptyStringValueConverter : InverseHasStringValueConverter { }

    public class HasItemsValueConverter : OneWayValueConverter
    {
        public HasItemsValueConverter() : base(value => HasItems(value)) { }
    }

    public class InverseHasItemsValueConverter : OneWayValueConverter
    {
        public InverseHasItemsValueConverter() : base(value => !HasItems(value)) { }
    }

    public class CheckInItemsToBoolValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// Requires an ICollection with two or more items. A single item, or a plain IEnumerable,
        /// gives false.
        /// </summary>
        public CheckInItemsToBoolValueConverter() : base(value => value is ICollection items && items.Count > 1) { }
    }

    public class BoolToIntValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// Any value other than a boxed true, including null, gives 0.
        /// </summary>
        public BoolToIntValueConverter() : base(value => value is true ? 1 : 0) { }
    }

    public class ObjectToBoolValueConverter : OneWayValueConverter
    {
        public ObjectToBoolValueConverter() : base(value => value != null) { }
    }

    // ToHex gives "#AARRGGBB"; the alpha is dropped.
    public class ColorToStringValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// For example, red gives "#FFFF0000" from ToHex, Substring(3) keeps "FF0000", and the
        /// result is "#FF0000". Non-colors give null.
        /// </summary>
        public ColorToStringValueConverter() : base(value => value is Color color ? "#" + color.ToHex().Substring(3) : null) { }
    }

    public class WeatherImgToSvgResourceValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// The value is inserted through its string form. Null gives the name "weather-".
        /// </summary>
        public WeatherImgToSvgResourceValueConverter() : base(value => Image($"weather-{value}")) { }
    }

    public class SeatStatusTypeToResourcePathValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// Any value other than the three named ones, including null, maps to the available-seat
        /// image.
        /// </summary>
        public SeatStatusTypeToResourcePathValueConverter() : base(value => Image(
            value is SeatStatusType.Unavailable ? "unavailable-seat"
            : value is SeatStatusType.Selected ? "selected-seat-active"
            : value is SeatStatusType.Traveller ? "selected-seat-traveller"
            : "available-seat-inactive")) { }
    }

    public class TripCardIsExpandedPrimaryColorValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// Looks up the color in the application resources each time it converts, so it depends on
        /// Application.Current being set.
        /// </summary>
        public TripCardIsExpandedPrimaryColorValueConverter() : base(value =>
            Application.Current.Resources[value is true ? "PrimaryBlue" : "PrimaryWhite"]) { }
    }

    public class TripCardIsExpandedSecondaryColorValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// Mirrors the primary converter: the two resource keys are swapped for the same input.
        /// </summary>
        public TripCardIsExpandedSecondaryColorValueConverter() : base(value =>
            Application.Current.Resources[value is true ? "PrimaryWhite" : "PrimaryBlue"]) { }
    }

    public class HasBookingItemsToFindBookingDescriptionValueConverter : OneWayValueConverter
    {
        /// <summary>
        /// The wording depends only on whether the bound value has at least one item.
        /// </summary>
        public HasBookingItemsToFindBookingDescriptionValueConverter() : base(value => HasItems(value)
            ? "Check in for another booking" : "Enter your booking reference and last name to check in") { }
    }
}
