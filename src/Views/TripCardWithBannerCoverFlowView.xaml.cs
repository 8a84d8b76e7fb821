/*
 * A PanCardView CoverFlowView subclass whose content is defined in its XAML markup.
 */
using PanCardView;

namespace Calnenor.SYROREL.UI.Views
{
	public partial class TripCardWithBannerCoverFlowView : CoverFlowView
	{
		public TripCardWithBannerCoverFlowView ()
		{
			// Builds the XAML-declared layout; named elements are null before this call.
			InitializeComponent ();
		}
	}
}
