// Stand-in for WebActivatorEx (not served here): runs the methods that its attributes name before the application starts and when it shuts down.
[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    using System;
    using System.Reflection;

    public abstract class ActivationMethodAttribute : Attribute
    {
        readonly MethodInfo method;

        protected ActivationMethodAttribute(Type type, string methodName)
        {
            method = type.GetMethod(methodName);
        }

        public void Invoke()
        {
            method.Invoke(null, null);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : ActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : ActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    // Mono unloads the application's domain when the site shuts down; it does not stop objects registered with HostingEnvironment.
    public static class ActivationManager
    {
        public static void Run()
        {
            Invoke<PreApplicationStartMethodAttribute>();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Invoke<ApplicationShutdownMethodAttribute>();
        }

        static void Invoke<T>() where T : ActivationMethodAttribute
        {
            // Only this assembly's attributes run here; WebActivatorEx scans every assembly the
            // application loads.
            foreach (T attribute in typeof(ActivationManager).Assembly.GetCustomAttributes(typeof(T), false))
                attribute.Invoke();
        }
    }
}
