/*
 * Code-behind for a resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;
namespace Calnenor.SYROREL.UI.Resources
{
	public partial class Converters : ResourceDictionary
	{
		public Converters()
		{
			// Loads the XAML-declared resources into this dictionary.
			InitializeComponent();
		}
	}
}
