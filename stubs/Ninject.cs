// Stand-in for Ninject (not served here): the kernel and the binding syntax that App_Start/NinjectWebCommon.cs calls.
namespace Ninject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject.Syntax;

    public interface IKernel : IDisposable
    {
        BindingToSyntax<T> Bind<T>();
        object TryGet(Type service);
    }

    public class StandardKernel : IKernel
    {
        readonly Dictionary<Type, Func<IKernel, object>> bindings = new Dictionary<Type, Func<IKernel, object>>();

        public BindingToSyntax<T> Bind<T>()
        {
            // A second Bind for the same type replaces the first in this stub, whereas Ninject
            // keeps both bindings.
            return new BindingToSyntax<T>(binding => bindings[typeof(T)] = binding);
        }

        // A bound type through its binding, an unbound concrete class through its widest constructor, anything else null.
        public object TryGet(Type service)
        {
            Func<IKernel, object> binding;
            if (bindings.TryGetValue(service, out binding))
                return binding(this);
            if (!service.IsClass || service.IsAbstract)
                return null;
            var constructor = service.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            return constructor == null ? null : constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
        }

        public void Dispose()
        {
            bindings.Clear();
        }
    }
}

namespace Ninject.Syntax
{
    using System;

    public class BindingToSyntax<T>
    {
        readonly Action<Func<IKernel, object>> bind;

        public BindingToSyntax(Action<Func<IKernel, object>> bind)
        {
            this.bind = bind;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            bind(kernel => kernel.TryGet(typeof(TImplementation)));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            bind(kernel => method(kernel));
        }
    }
}
