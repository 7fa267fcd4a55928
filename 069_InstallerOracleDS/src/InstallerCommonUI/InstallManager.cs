using System;
using System.Collections.Generic;
using System.Windows;
using ReactiveUI;

namespace InstallerCommonUI
{
    /// <summary>The wizard's steps, in the order they are registered.</summary>
    public abstract class InstallManager
    {
        private readonly List<ReactiveObject> steps = new List<ReactiveObject>();

        public IList<ReactiveObject> Steps => steps;

        public abstract void Initialize();

        protected void RegisterView(ReactiveObject viewModel)
        {
            steps.Add(viewModel);
        }

        /// <summary>The view bound to the step's view model, holding it.</summary>
        public IViewFor CreateView(ReactiveObject viewModel)
        {
            IViewFor view = (IViewFor)AppBootstrapper.Kernel.Get(typeof(IViewFor<>).MakeGenericType(viewModel.GetType()));
            view.ViewModel = viewModel;
            return view;
        }
    }

    public static class AppBootstrapper
    {
        public static readonly TypeKernel Kernel = new TypeKernel();
    }

    /// <summary>Maps a service type to the type that is made for it.</summary>
    public class TypeKernel
    {
        private readonly Dictionary<Type, Type> bindings = new Dictionary<Type, Type>();

        public Binding<TService> Bind<TService>()
        {
            return new Binding<TService>(this);
        }

        public object Get(Type service)
        {
            Type implementation;
            if (!bindings.TryGetValue(service, out implementation))
                throw new InvalidOperationException("Nothing is bound to " + service);
            return Activator.CreateInstance(implementation);
        }

        public class Binding<TService>
        {
            private readonly TypeKernel kernel;

            internal Binding(TypeKernel kernel)
            {
                this.kernel = kernel;
            }

            public void To<TImplementation>() where TImplementation : TService
            {
                kernel.bindings[typeof(TService)] = typeof(TImplementation);
            }
        }
    }
}

namespace InstallerCommonUI.ViewModels
{
    /// <summary>A step view that says which control gets the focus when it is shown.</summary>
    public interface IInstallerView
    {
        IInputElement GetDefaultControl();
    }
}
