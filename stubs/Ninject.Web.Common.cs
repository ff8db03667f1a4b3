// Stand-in for Ninject.Web.Common and Ninject.MVC5 (not served here): one kernel for the application, handed to MVC as its resolver.
namespace Ninject.Web.Common
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    public class Bootstrapper
    {
        static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(kernel.TryGet, service => Enumerable.Empty<object>());
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    // Initializes the modules bound to IHttpModule in the kernel.
    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            var module = new Bootstrapper().Kernel.TryGet(typeof(IHttpModule)) as IHttpModule;
            if (module != null)
                module.Init(application);
        }

        public void Dispose() { }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        /// <summary>
        /// Empty in this stub; Ninject's module releases request-scoped objects when each request
        /// ends.
        /// </summary>
        public void Init(HttpApplication application) { }
        public void Dispose() { }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication application) { }
        public void Dispose() { }
    }
}
