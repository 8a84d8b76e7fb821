using System;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Behaviors
{
    // The large heading at the top of the scroll content stands for the page's title, so the
    // title shows only once the content has scrolled past it.
    public class ScrollingTitleBehavior : Behavior<ScrollView>
    {
        private const double Threshold = 50;
        private Page page;
        private string title;

        protected override void OnAttachedTo(ScrollView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Scrolled += OnChanged;
            // The page's view model reaches the scroll view once the page is built and shown.
            bindable.BindingContextChanged += OnChanged;
        }

        protected override void OnDetachingFrom(ScrollView bindable)
        {
            bindable.Scrolled -= OnChanged;
            bindable.BindingContextChanged -= OnChanged;
            if (page != null)
            {
                page.Title = title;
                page = null;
            }
            base.OnDetachingFrom(bindable);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            var scrollView = (ScrollView)sender;
            if (page == null)
            {
                Element element = scrollView.Parent;
                while (element != null && !(element is Page))
                {
                    element = element.Parent;
                }
                page = element as Page;
                if (page == null)
                {
                    return;
                }
                title = page.Title;
            }
            page.Title = scrollView.ScrollY < Threshold ? string.Empty : title;
        }
    }
}
