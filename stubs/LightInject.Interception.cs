// Stands in for the LightInject.Interception package, which no registry here serves; Castle.Core builds the proxies.
using System;
using System.Reflection;
using Castle.DynamicProxy;

namespace LightInject.Interception
{
    public interface IInterceptor
    {
        object Invoke(IInvocationInfo invocationInfo);
    }

    /// <summary>
    /// Unlike LightInject's IInvocationInfo, which also exposes the intercepted method, proxy and
    /// arguments, this stub gives interceptors only Proceed, which runs the target and returns its
    /// result.
    /// </summary>
    public interface IInvocationInfo
    {
        object Proceed();
    }

    public class ProxyDefinition : Castle.DynamicProxy.IInterceptor
    {
        private Func<IInterceptor> interceptorFactory;
        private Func<MethodInfo, bool> methodSelector;

        public void Implement(Func<IInterceptor> interceptorFactory, Func<MethodInfo, bool> methodSelector)
        {
            this.interceptorFactory = interceptorFactory;
            this.methodSelector = methodSelector;
        }

        void Castle.DynamicProxy.IInterceptor.Intercept(IInvocation invocation)
        {
            if (methodSelector(invocation.Method))
                invocation.ReturnValue = interceptorFactory().Invoke(new InvocationInfo(invocation));
            else
                invocation.Proceed();
        }

        private class InvocationInfo : IInvocationInfo
        {
            private readonly IInvocation invocation;

            public InvocationInfo(IInvocation invocation) => this.invocation = invocation;

            public object Proceed()
            {
                invocation.Proceed();
                return invocation.ReturnValue;
            }
        }
    }

    public static class InterceptionContainerExtensions
    {
        public static void Intercept(this IServiceRegistry serviceRegistry, Func<ServiceRegistration, bool> serviceSelector, Action<IServiceFactory, ProxyDefinition> defineProxyType)
        {
            serviceRegistry.Override(serviceSelector, (factory, registration) =>
            {
                var proxyDefinition = new ProxyDefinition();
                defineProxyType(factory, proxyDefinition);
                registration.Value = new ProxyGenerator().CreateClassProxyWithTarget(registration.ServiceType, registration.Value, proxyDefinition);
                return registration;
            });
        }
    }
}
