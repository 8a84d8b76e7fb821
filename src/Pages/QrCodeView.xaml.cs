/*
 * Defines a view whose layout is declared in its paired XAML and compiled at build time; the
 * constructor only loads that layout.
 */
using MvvmCross.Forms.Presenters.Attributes;
using ZXing.Net.Mobile.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using Calnenor.SYROREL.Core.ViewModels.Checkin;
using ZXing.Common;
using ZXing;

namespace Calnenor.SYROREL.UI.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QrCodeView : MvxContentView
	{
		public QrCodeView ()
		{
			// Builds the controls declared in the paired XAML, so any named elements stay unset
			// until this call runs.
			InitializeComponent ();
		}
	}
}
