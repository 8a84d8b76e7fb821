/*
 * Adds a behavior that subscribes to its element's property changes on attach and unsubscribes on
 * detach. Whenever IsVisible turns true, it resets opacity and starts the fade again.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace Calnenor.SYROREL.UI.Behaviors
{
    // Each time the element becomes visible it is shown fully and then faded out over two seconds.
    public class VisibiltyFadeOutBehavior : Behavior<VisualElement>
    {
        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.PropertyChanged += OnPropertyChanged;
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            bindable.PropertyChanged -= OnPropertyChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var element = (VisualElement)sender;
            // Becoming hidden does nothing. The next time the element is shown, opacity restarts
            // at 1 even if the last fade had not finished.
            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName && element.IsVisible)
            {
                element.Opacity = 1;
                // The fade task is discarded, so the handler returns without waiting for the fade.
                _ = element.FadeTo(0, 2000);
            }
        }
    }
}
