// Stand-in for the FFImageLoading.Svg.Forms package (not served here): images, also from "resource://NAME".
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// Only Source and Aspect are stored; unlike the library's CachedImage, this stub does no
    /// caching.
    /// </summary>
    public class CachedImage : View
    {
        // Typed object so that a bound string reaches the converter, not Xamarin's own string conversion.
        public static BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(object), typeof(CachedImage),
            coerceValue: (b, v) => v is string s ? new ImageSourceConverter().ConvertFromInvariantString(s) : v);
        public static BindableProperty AspectProperty = BindableProperty.Create("Aspect", typeof(Aspect), typeof(CachedImage));

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
    }

    public class ImageSourceConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (value?.StartsWith("resource://") != true)
            {
                return (ImageSource)value;
            }
            var name = value.Substring(11);
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(name))
                ?? throw new FileNotFoundException("No loaded assembly holds the resource " + name, name);
            return new ResourceImageSource { Name = name, Stream = token => Task.FromResult(assembly.GetManifestResourceStream(name)) };
        }
    }

    /// <summary>An image opened from an embedded resource, by its name.</summary>
    public class ResourceImageSource : StreamImageSource
    {
        public string Name { get; set; }
    }
}

namespace FFImageLoading.Svg.Forms
{
    /// <summary>
    /// Empty here, so nothing renders SVG, unlike the library's SvgCachedImage.
    /// </summary>
    public class SvgCachedImage : FFImageLoading.Forms.CachedImage
    {
    }
}
