/*
 * Code-behind for a XAML resource dictionary that loads its resources when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Calnenor.SYROREL.UI.Resources
{
	public partial class Styles : ResourceDictionary
	{
		public Styles ()
		{
			// Fills this dictionary with the entries declared in the paired XAML file.
			InitializeComponent ();
		}
	}
}
