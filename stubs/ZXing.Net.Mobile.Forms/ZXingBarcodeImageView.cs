// Stand-in for the ZXing.Net.Mobile.Forms package (not served here): the barcode view.
using Xamarin.Forms;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : View
    {
        public static BindableProperty BarcodeValueProperty = BindableProperty.Create("BarcodeValue", typeof(string), typeof(ZXingBarcodeImageView), propertyChanged: Encode);
        public static BindableProperty BarcodeFormatProperty = BindableProperty.Create("BarcodeFormat", typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: Encode);
        public static BindableProperty BarcodeOptionsProperty = BindableProperty.Create("BarcodeOptions", typeof(EncodingOptions), typeof(ZXingBarcodeImageView), propertyChanged: Encode);

        public string BarcodeValue { get => (string)GetValue(BarcodeValueProperty); set => SetValue(BarcodeValueProperty, value); }
        public BarcodeFormat BarcodeFormat { get => (BarcodeFormat)GetValue(BarcodeFormatProperty); set => SetValue(BarcodeFormatProperty, value); }
        public EncodingOptions BarcodeOptions { get => (EncodingOptions)GetValue(BarcodeOptionsProperty); set => SetValue(BarcodeOptionsProperty, value); }
        public BitMatrix Matrix { get; private set; }

        /// <summary>
        /// Only computes Matrix and announces it, so nothing is drawn, whereas the library's
        /// renderer shows the barcode as an image.
        /// </summary>
        static void Encode(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ZXingBarcodeImageView)bindable;
            var options = view.BarcodeOptions ?? new EncodingOptions();
            view.Matrix = string.IsNullOrEmpty(view.BarcodeValue) ? null
                : new MultiFormatWriter().encode(view.BarcodeValue, view.BarcodeFormat, options.Width, options.Height, options.Hints);
            view.OnPropertyChanged("Matrix");
        }
    }
}
