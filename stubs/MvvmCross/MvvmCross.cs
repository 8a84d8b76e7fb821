// Stand-in for the MvvmCross package (not served here): IoC, view models, commands, navigation.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross
{
    public static class Mvx
    {
        public static MvxIoCProvider IoCProvider { get; set; } = new MvxIoCProvider();
    }

    public class MvxIoCProvider
    {
        private readonly Dictionary<Type, Lazy<object>> _registrations = new();

        public void RegisterSingleton<T>(T instance) => _registrations[typeof(T)] = new Lazy<object>(() => instance);

        public void RegisterSingleton<T>(Func<T> factory) => _registrations[typeof(T)] = new Lazy<object>(() => factory());

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type) => _registrations.TryGetValue(type, out var lazy)
            ? lazy.Value : throw new InvalidOperationException("Nothing registered for " + type.FullName);

        public T IoCConstruct<T>() => (T)IoCConstruct(typeof(T));

        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}

namespace MvvmCross.ViewModels
{
    public class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Raises the event on the calling thread, whereas MvvmCross by default moves it to the
        /// main thread first.
        /// </summary>
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public interface IMvxViewModel
    {
        void Prepare();
        Task Initialize();
    }

    public interface IMvxViewModel<TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void Prepare()
        {
        }

        public virtual Task Initialize() => Task.CompletedTask;
    }

    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }

    public abstract class MvxApplication
    {
        private Func<IMvxNavigationService, Task> _start;

        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel =>
            _start = navigation => navigation.Navigate<TViewModel>();

        public Task Start() => _start(Mvx.IoCProvider.Resolve<IMvxNavigationService>());
    }
}

namespace MvvmCross.Commands
{
    public class MvxCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter) => _canExecute?.Invoke() ?? true;
        public void Execute(object parameter) => Execute();

        public void Execute()
        {
            if (CanExecute(null))
            {
                _execute();
            }
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class MvxCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter) => _canExecute?.Invoke(Cast(parameter)) ?? true;
        public void Execute(object parameter) => Execute(Cast(parameter));

        public void Execute(T parameter)
        {
            if (_canExecute?.Invoke(parameter) ?? true)
            {
                _execute(parameter);
            }
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        /// <summary>
        /// A plain cast, so a parameter of another type throws InvalidCastException, while
        /// MvvmCross first converts the value to T.
        /// </summary>
        private static T Cast(object parameter) => parameter == null ? default : (T)parameter;
    }
}

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        Task Show(IMvxViewModel viewModel);
        Task<bool> Close(IMvxViewModel viewModel);
    }
}

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>() where TViewModel : IMvxViewModel;
        Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>;
        Task<bool> Close(IMvxViewModel viewModel);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewPresenter _presenter;

        public MvxNavigationService(IMvxViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public Task Navigate<TViewModel>() where TViewModel : IMvxViewModel => Show<TViewModel>(vm => { });

        public Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter> =>
            Show<TViewModel>(vm => vm.Prepare(param));

        public Task<bool> Close(IMvxViewModel viewModel) => _presenter.Close(viewModel);

        private async Task Show<TViewModel>(Action<TViewModel> prepare) where TViewModel : IMvxViewModel
        {
            var viewModel = (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            prepare(viewModel);
            // Initialize is awaited before the view is shown here; in MvvmCross it runs as a task
            // kept on the view model, and the view is shown without waiting for it.
            await viewModel.Initialize();
            await _presenter.Show(viewModel);
        }
    }
}
