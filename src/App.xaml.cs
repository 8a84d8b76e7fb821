/*
 * Application root: loads its XAML, initializes XF.Material against this instance, and when the
 * app starts, starts App Center with crash reporting.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace Calnenor.SYROREL.UI
{
    public partial class App : Application
    {
        public App ()
		{
			InitializeComponent();

            Material.Init(this);
        }

        protected override void OnStart()
		{
			base.OnStart();

            // The single key string holds separate iOS and Android entries.
            AppCenter.Start("ios=<APP_CENTER_IOS_SECRET>;android=<APP_CENTER_ANDROID_SECRET>",
                  typeof(Crashes));
        }
    }
}
