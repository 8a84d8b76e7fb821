// Stand-in for the XF.Material package (not served here): its colours and the menu button.
using System;
using System.Collections;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace XF.Material.Forms
{
    public static class Material
    {
        public static void Init(Application app)
        {
            app.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                { "Material.Color.Primary", Color.FromHex("#6200EE") },
                { "Material.Color.OnPrimary", Color.White }
            });
        }
    }
}

namespace XF.Material.Forms.UI
{
    public enum MaterialButtonType { Elevated, Flat, Outlined, Text, Icon }

    public class MaterialMenuResult
    {
        public int Index { get; set; }
        public object Parameter { get; set; }
    }

    public class MenuSelectedEventArgs : EventArgs
    {
        public MaterialMenuResult Result { get; set; }
    }

    public class MaterialMenuButton : Button
    {
        public static BindableProperty ButtonTypeProperty = BindableProperty.Create("ButtonType", typeof(MaterialButtonType), typeof(MaterialMenuButton));
        public static BindableProperty ChoicesProperty = BindableProperty.Create("Choices", typeof(IList), typeof(MaterialMenuButton));

        public MaterialMenuButton()
        {
            Text = "\u22EE";
            Clicked += ShowChoices;
        }

        public event EventHandler<MenuSelectedEventArgs> MenuSelected;

        public MaterialButtonType ButtonType { get => (MaterialButtonType)GetValue(ButtonTypeProperty); set => SetValue(ButtonTypeProperty, value); }
        public IList Choices { get => (IList)GetValue(ChoicesProperty); set => SetValue(ChoicesProperty, value); }

        /// <summary>
        /// ButtonType changes nothing here. A tap opens a popup of plain buttons, one per choice,
        /// where the library shows a Material menu, and each button closes the popup before raising
        /// MenuSelected.
        /// </summary>
        async void ShowChoices(object sender, EventArgs e)
        {
            var list = new StackLayout();
            var popup = new PopupPage { Content = list };
            for (var i = 0; i < (Choices?.Count ?? 0); i++)
            {
                var result = new MaterialMenuResult { Index = i, Parameter = CommandParameter };
                var choice = new Button { Text = Choices[i]?.ToString() };
                choice.Clicked += async (s, a) =>
                {
                    await PopupNavigation.Instance.RemovePageAsync(popup);
                    MenuSelected?.Invoke(this, new MenuSelectedEventArgs { Result = result });
                };
                list.Children.Add(choice);
            }
            await PopupNavigation.Instance.PushAsync(popup);
        }
    }
}
