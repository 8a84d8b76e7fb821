// Stands in for the phone that hosts the app: its platform, screen and own features.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Calnenor.SYROREL.Core.Application.Services;
using Calnenor.SYROREL.Core.Application.Services.KioskService;
using FFImageLoading.Forms;
using MvvmCross;
using MvvmCross.Forms.Presenters;
using MvvmCross.Navigation;
using Refractored.XamForms.PullToRefresh;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace Calnenor.SYROREL.Host
{
    /// <summary>
    /// Stands in for the phone: starts the app, draws the screen as text with its tappable elements
    /// numbered, and carries out the user's commands.
    /// </summary>
    public class Phone
    {
        /// <summary>
        /// All app work runs on this context. Nothing posted to it executes until Run or Wait pumps
        /// it.
        /// </summary>
        private readonly MainThread _mainThread;
        private readonly TextWriter _output;
        /// <summary>
        /// Holds the tappable or typeable objects from the last drawn screen. The number N in a
        /// command indexes N-1 here, so numbers always refer to the screen most recently printed.
        /// </summary>
        private readonly List<object> _targets = new List<object>();
        /// <summary>
        /// Holds the page chain as seen after the previous Run. Run compares against it to decide
        /// which pages appeared or disappeared.
        /// </summary>
        private List<Page> _shown = new List<Page>();

        private Phone(TextWriter output)
        {
            _output = output;
            _mainThread = new MainThread(output);
        }

        public Application Application { get; private set; }

        /// <summary>Creates the app with its server, services and presenter, and sends its start.</summary>
        public static Phone Start(string bookingsFile, TextWriter output)
        {
            var phone = new Phone(output);
            // Setup runs inside Run so that it executes with the main-thread context current, its
            // posted startup work gets pumped, and the first pages receive Appearing.
            phone.Run(() =>
            {
                Device.PlatformServices = new PlatformServices(phone._mainThread);
                Device.SetIdiom(TargetIdiom.Phone);
                Ticker.SetDefault(null);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                // PopupNavigation.Instance is process-wide, so popups left from an earlier start
                // are cleared before the new app is built.
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                    PopupNavigation.Instance.PopAsync();

                var app = new UI.App();
                phone.Application = app;
                // The navigation service, kiosk server and device service are registered before
                // core.Initialize, so the core app can resolve them while it initializes and
                // starts.
                Mvx.IoCProvider = new MvxIoCProvider();
                Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(new MvxFormsPagePresenter(app, typeof(UI.App).Assembly)));
                Mvx.IoCProvider.RegisterSingleton<IKioskService>(new KioskServer.KioskServer(bookingsFile));
                Mvx.IoCProvider.RegisterSingleton<IDeviceService>(new DeviceService(output));
                var core = new Core.App();
                core.Initialize();
                app.SendStart();
                core.Start();
            });
            return phone;
        }

        /// <summary>Runs one command (tap N, type N TEXT, pull, back) and returns the new screen.</summary>
        public string Command(string line)
        {
            // The line is split into at most three parts, so the text of "type N TEXT" keeps its
            // spaces. For example, "type 2 Ann Lee" gives ["type", "2", "Ann Lee"].
            var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            // A number outside 1..count, or a missing one, gives -1 and a null target. In that
            // case tap and type fall through to the help text. For example, "tap 5" with three
            // targets shows help.
            var index = words.Length > 1 && int.TryParse(words[1], out var n) && n >= 1 && n <= _targets.Count ? n - 1 : -1;
            var target = index >= 0 ? _targets[index] : null;
            switch (words.FirstOrDefault())
            {
                // A blank line just pumps pending work and redraws the screen.
                case null:
                    Run(() => { });
                    break;
                // Only Action targets can be tapped, and only Entry targets can be typed into.
                // Tapping an entry prints help.
                case "tap" when target is Action tap:
                    Run(tap);
                    break;
                case "type" when target is Entry entry:
                    // "type N" with no text clears the field.
                    Run(() => entry.Text = words.Length > 2 ? words[2] : string.Empty);
                    break;
                case "pull":
                    // The first PullToRefreshLayout in the innermost shown page is pulled. If
                    // there is none, nothing happens.
                    Run(() => Find<PullToRefreshLayout>(ShownPage())?.Pull());
                    break;
                case "back":
                    Run(Back);
                    break;
                default:
                    _output.WriteLine("Commands: tap N, type N TEXT, pull, back, quit");
                    break;
            }
            // The screen is redrawn after every command, including help, so target numbers are
            // rebuilt each time.
            return Screen();
        }

        /// <summary>Lets posted work (timers, animations, awaited tasks) run for up to the given time.</summary>
        public void Wait(int milliseconds) => Run(() => { }, milliseconds);

        /// <summary>
        /// Builds the screen text. A popup, if present, replaces the whole page. Otherwise the code
        /// descends through navigation and tabbed containers, collecting toolbar items and a tab
        /// line, then puts a header with the page title and toolbar targets above the drawn
        /// content.
        /// </summary>
        public string Screen()
        {
            _targets.Clear();
            var lines = new List<string>();
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup != null)
            {
                lines.Add("=== popup ===");
                lines.AddRange(Draw(popup.Content));
                // While a popup is open, the page beneath it and its toolbar are not drawn or
                // numbered.
                return string.Join(Environment.NewLine, lines);
            }

            var page = Application.MainPage.Navigation.ModalStack.LastOrDefault() ?? Application.MainPage;
            var toolbar = new List<string>();
            while (page is NavigationPage || page is TabbedPage)
            {
                toolbar.AddRange(page.ToolbarItems.Select(i => Target(i.Text, () => ((IMenuItemController)i).Activate())));
                if (page is TabbedPage tabs)
                {
                    // The current tab is marked with asterisks. Tapping a tab sets it as
                    // CurrentPage.
                    lines.Add(string.Join("  ", tabs.Children.Select(t => Target(t == tabs.CurrentPage ? $"*{t.Title}*" : t.Title, (Action)(() => tabs.CurrentPage = t)))));
                    page = tabs.CurrentPage;
                }
                else
                {
                    page = ((NavigationPage)page).CurrentPage;
                }
            }
            // A container with no current page yields only the tab lines, with no header.
            if (page == null)
                return string.Join(Environment.NewLine, lines);
            toolbar.AddRange(page.ToolbarItems.Select(i => Target(i.Text, () => ((IMenuItemController)i).Activate())));
            lines.Insert(0, $"=== {page.Title} ===  {string.Join("  ", toolbar)}");
            // Only the first logical child of the page, its content, is drawn.
            lines.AddRange(Draw(page.LogicalChildren.FirstOrDefault()));
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Posts the action and pumps, so the action runs with the main-thread context current. It
        /// then repeats until the shown page chain stops changing. Pages that left get Disappearing
        /// before new ones get Appearing, and each round pumps again because those handlers may
        /// navigate further.
        /// </summary>
        private void Run(Action action, int limitMilliseconds = 1000)
        {
            _mainThread.Post(_ => action(), null);
            _mainThread.Pump(limitMilliseconds: limitMilliseconds);
            // The platform tells each page when it comes on screen or leaves it.
            for (var shown = ShownPages(); !shown.SequenceEqual(_shown); shown = ShownPages())
            {
                var before = _shown;
                _shown = shown;
                foreach (var page in before.Except(shown))
                    page.SendDisappearing();
                foreach (var page in shown.Except(before))
                    page.SendAppearing();
                _mainThread.Pump(limitMilliseconds: limitMilliseconds);
            }
        }

        private List<Page> ShownPages()
        {
            var pages = new List<Page>();
            // Starts from the top modal page, or the main page when no modal is shown, and follows
            // CurrentPage down. The list therefore runs from the outer container to the content
            // page last.
            for (var page = Application?.MainPage?.Navigation.ModalStack.LastOrDefault() ?? Application?.MainPage; page != null;)
            {
                pages.Add(page);
                page = (page as NavigationPage)?.CurrentPage ?? (page as TabbedPage)?.CurrentPage;
            }
            return pages;
        }

        private Page ShownPage() => ShownPages().LastOrDefault();

        /// <summary>
        /// Tries the steps in order: close a popup, pop inside a modal navigation stack, close the
        /// modal, then pop the main stack. At the main root nothing happens. The pops are not
        /// awaited; the pump in Run completes them.
        /// </summary>
        private void Back()
        {
            var navigation = Application.MainPage.Navigation;
            var modal = navigation.ModalStack.LastOrDefault();
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
            else if (modal is NavigationPage modalStack && modalStack.Navigation.NavigationStack.Count > 1)
                modalStack.PopAsync();
            else if (modal != null)
                navigation.PopModalAsync();
            else if (Application.MainPage is NavigationPage main && main.Navigation.NavigationStack.Count > 1)
                main.PopAsync();
        }

        private string Target(string text, object target)
        {
            _targets.Add(target);
            // The label number is the count after adding, which is 1-based and matches the n - 1
            // lookup in Command.
            return $"[{_targets.Count}] {text}";
        }

        /// <summary>
        /// A depth-first search in logical-tree order that checks the element itself first and
        /// returns the first match, or null.
        /// </summary>
        private static T Find<T>(Element element) where T : Element =>
            element as T ?? element?.LogicalChildren.Select(Find<T>).FirstOrDefault(found => found != null);

        /// <summary>The visible element as lines of text; rows of a grid or horizontal stack share a line.</summary>
        private List<string> Draw(Element element)
        {
            // A hidden element is dropped together with all its children.
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return new List<string>();
            var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            List<string> lines;
            switch (element)
            {
                case Label label:
                    lines = new List<string> { label.FormattedText == null ? label.Text : string.Concat(label.FormattedText.Spans.Select(s => Span(s, label))) };
                    break;
                case Button button:
                    // Buttons and entries return early, which skips glyph rewriting and tap
                    // wrapping. A button with empty text is shown as "(button)".
                    return new List<string> { Target(string.IsNullOrEmpty(button.Text) ? "(button)" : button.Text, button.SendClicked) };
                case Entry entry:
                    // Shown as "placeholder: text_", where the underscore marks the input.
                    return new List<string> { Target($"{entry.Placeholder}: {entry.Text}_", entry) };
                case CheckBox checkBox:
                    lines = new List<string> { checkBox.IsChecked ? "☑" : "☐" };
                    break;
                case Image image:
                    lines = new List<string> { ImageName(image.Source) };
                    break;
                case CachedImage image:
                    lines = new List<string> { ImageName(image.Source) };
                    break;
                case ZXingBarcodeImageView barcode:
                    return DrawMatrix(barcode.Matrix);
                // A single-column grid falls to the default case, giving one line per child. A
                // multi-column grid joins each row's drawn children in column order. For example,
                // "A" in column 0 and "B" in column 1 of row 0 give "A B".
                case Grid grid when grid.ColumnDefinitions.Count > 1:
                    lines = grid.Children.GroupBy(Grid.GetRow).OrderBy(row => row.Key)
                        .Select(row => string.Join(" ", row.OrderBy(Grid.GetColumn).SelectMany(Draw))).ToList();
                    break;
                case StackLayout stack when stack.Orientation == StackOrientation.Horizontal:
                    lines = new List<string> { string.Join(" ", stack.Children.SelectMany(Draw)) };
                    break;
                default:
                    lines = element.LogicalChildren.SelectMany(Draw).ToList();
                    break;
            }
            // A glyph of the app's icon font is shown by its code.
            lines = lines.Where(l => !string.IsNullOrWhiteSpace(l))
                .Select(l => string.Concat(l.Select(c => c >= '\uE000' && c <= '\uF8FF' ? $"{{{(int)c:X4}}}" : c.ToString())))
                .ToList();
            if (tap != null)
                lines = new List<string> { Target(string.Join(" ", lines), () => tap.SendTapped((View)element)) };
            return lines;
        }

        private string Span(Span span, Label label)
        {
            var tap = span.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            // A span is not a View, so the tap is sent with the owning label as the view.
            return tap == null ? span.Text : Target(span.Text, () => tap.SendTapped(label));
        }

        private static string ImageName(ImageSource source)
        {
            // Only resource and file sources yield a name; other sources give null and the line is
            // dropped. For example, "Calnenor.SYROREL.UI.Resources.Images.plane.svg" becomes
            // "<plane>".
            var name = source is ResourceImageSource resource ? resource.Name : (source as FileImageSource)?.File;
            return name == null ? null : $"<{name.Replace("Calnenor.SYROREL.UI.Resources.Images.", string.Empty).Replace(".svg", string.Empty)}>";
        }

        /// <summary>Draws a QR code two modules to a character.</summary>
        private static List<string> DrawMatrix(ZXing.Common.BitMatrix matrix)
        {
            var lines = new List<string>();
            if (matrix == null)
                return lines;
            // The top row with any dark pixel, and the first dark pixel in it, locate the top-left
            // finder pattern.
            var top = Enumerable.Range(0, matrix.Height).First(y => Enumerable.Range(0, matrix.Width).Any(x => matrix[x, y]));
            var left = Enumerable.Range(0, matrix.Width).First(x => matrix[x, top]);
            // A QR finder pattern is seven modules wide, so its top run length divided by 7 gives
            // pixels per module. It also assumes equal margins left and right. For example, left
            // 10, a run of 35 and width 125 give module 5 and size (125 − 20) / 5 = 21.
            var module = Enumerable.Range(left, matrix.Width - left).TakeWhile(x => matrix[x, top]).Count() / 7;
            var size = (matrix.Width - 2 * left) / module;
            // Each module is sampled at its centre pixel. Rows at or beyond size count as light.
            bool Dark(int column, int row) => row < size && matrix[left + column * module + module / 2, top + row * module + module / 2];
            // Starting at −1 and stepping by two puts a blank border row on top. Each character
            // holds an upper and a lower module. For size 21, rows −1, 1, …, 21 give 12 lines, and
            // the last one is blank below.
            for (var row = -1; row < size + 1; row += 2)
            {
                var line = new StringBuilder();
                for (var column = -1; column < size + 1; column++)
                {
                    // Column −1 and column size form a blank border on the left and right.
                    var upper = row >= 0 && column >= 0 && column < size && Dark(column, row);
                    var lower = column >= 0 && column < size && Dark(column, row + 1);
                    line.Append(upper ? (lower ? '█' : '▀') : (lower ? '▄' : ' '));
                }
                lines.Add(line.ToString());
            }
            return lines;
        }
    }
}
