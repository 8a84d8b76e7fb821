/*
 * Small items placed in the trip and menu lists: section headers, menu entries, a separator and
 * FAQ entries.
 */
using System;
using System.Windows.Input;

namespace Calnenor.SYROREL.Core.ViewModels.Items
{
    public class TripDateSectionHeaderItem
    {
        public DateTime FromTime { get; set; }
    }

    public class PastTripsSectionHeaderItem
    {
    }

    public class MenuItem
    {
        public MenuItem(string title, string icon, ICommand menuCommand)
        {
            Title = title;
            // The icon name becomes an embedded-resource path; for example, "icon-faq" gives a
            // path ending in Images.icon-faq.svg.
            Icon = $"resource://Calnenor.SYROREL.UI.Resources.Images.{icon}.svg";
            MenuCommand = menuCommand;
        }

        public string Title { get; }
        public string Icon { get; }
        public ICommand MenuCommand { get; }
    }

    public class SeparatorItem
    {
    }

    public class QuestionItem
    {
        public string Title { get; set; }
        public string Answer { get; set; }
    }
}
