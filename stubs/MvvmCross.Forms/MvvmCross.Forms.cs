// Stand-in for the MvvmCross.Forms package (not served here): pages, presentation attributes, presenter.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Views
{
    public class MvxContentPage<TViewModel> : ContentPage where TViewModel : class, IMvxViewModel
    {
        public TViewModel ViewModel { get => BindingContext as TViewModel; set => BindingContext = value; }
        public object DataContext { get => BindingContext; set => BindingContext = value; }
    }

    public class MvxTabbedPage<TViewModel> : TabbedPage where TViewModel : class, IMvxViewModel
    {
        public TViewModel ViewModel { get => BindingContext as TViewModel; set => BindingContext = value; }
        public object DataContext { get => BindingContext; set => BindingContext = value; }
    }

    public class MvxContentView : ContentView
    {
        public object DataContext { get => BindingContext; set => BindingContext = value; }
    }
}

namespace MvvmCross.Forms.Presenters.Attributes
{
    public enum TabbedPosition
    {
        Root,
        Tab
    }

    public abstract class MvxPagePresentationAttribute : Attribute
    {
        public bool WrapInNavigationPage { get; set; }
    }

    public class MvxTabbedPagePresentationAttribute : MvxPagePresentationAttribute
    {
        public MvxTabbedPagePresentationAttribute(TabbedPosition position = TabbedPosition.Root)
        {
            Position = position;
        }

        public TabbedPosition Position { get; set; }
    }

    public class MvxContentPagePresentationAttribute : MvxPagePresentationAttribute
    {
    }

    public class MvxModalPresentationAttribute : MvxPagePresentationAttribute
    {
    }
}

namespace MvvmCross.Forms.Presenters
{
    public class MvxFormsPagePresenter : IMvxViewPresenter
    {
        private readonly Application _application;
        private readonly Assembly[] _viewAssemblies;

        public MvxFormsPagePresenter(Application application, params Assembly[] viewAssemblies)
        {
            _application = application;
            _viewAssemblies = viewAssemblies;
        }

        /// <summary>
        /// Finds the page by scanning the given assemblies for a concrete Page type that is generic
        /// over the view model's type, and throws if none matches; MvvmCross instead takes the view
        /// type from the views container filled during setup.
        /// </summary>
        public async Task Show(IMvxViewModel viewModel)
        {
            var vmType = viewModel.GetType();
            var type = _viewAssemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t =>
                typeof(Page).IsAssignableFrom(t) && !t.IsAbstract && Names(t.BaseType, vmType))
                ?? throw new InvalidOperationException("No page for " + vmType.FullName);
            var page = (Page)Activator.CreateInstance(type);
            page.BindingContext = viewModel;
            var attribute = type.GetCustomAttribute<MvxPagePresentationAttribute>();
            var shown = attribute?.WrapInNavigationPage == true ? new NavigationPage(page) : page;
            var main = _application.MainPage;
            switch (attribute)
            {
                case MvxTabbedPagePresentationAttribute tabbed when tabbed.Position == TabbedPosition.Root:
                    _application.MainPage = shown;
                    break;
                case MvxTabbedPagePresentationAttribute _:
                    ((main as NavigationPage)?.RootPage as TabbedPage ?? (TabbedPage)main).Children.Add(page);
                    break;
                case MvxModalPresentationAttribute _:
                    await main.Navigation.PushModalAsync(shown);
                    break;
                default:
                    await (main.Navigation.ModalStack.LastOrDefault() as NavigationPage ?? (NavigationPage)main).PushAsync(page);
                    break;
            }
        }

        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            var main = _application.MainPage;
            var modals = main.Navigation.ModalStack.ToList();
            var modal = modals.FirstOrDefault(m =>
                m.BindingContext == viewModel || (m as NavigationPage)?.RootPage.BindingContext == viewModel);
            if (modal != null)
            {
                // Only the top modal can be taken away.
                if (modal == modals.Last())
                {
                    await main.Navigation.PopModalAsync();
                }
                return true;
            }
            foreach (var stack in modals.Prepend(main).OfType<NavigationPage>())
            {
                var page = stack.Navigation.NavigationStack.FirstOrDefault(p => p.BindingContext == viewModel);
                if (page == stack.CurrentPage)
                {
                    await stack.PopAsync();
                    return true;
                }
                if (page != null)
                {
                    stack.Navigation.RemovePage(page);
                    return true;
                }
            }
            return false;
        }

        // Whether this type or one it derives from is generic over exactly the view model's type.
        private static bool Names(Type type, Type vmType) => type != null
            && (type.IsGenericType && type.GetGenericArguments().Contains(vmType) || Names(type.BaseType, vmType));
    }
}
