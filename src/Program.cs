/*
 * Registers a Tester instance, sets up interception on the container, then resolves Tester and
 * prints what DoTest returns.
 */
using System;
using LightInject;
using LightInject.Interception;

namespace TestAOP
{
    class Program
    {
        static void Main(string[] args)
        {
            var container = new ServiceContainer();
            container.RegisterInstance(new Tester());

            // The selector sr => true matches every registration, and each proxy is configured by
            // DefineProxyType.
            container.Intercept(
                sr => true,
                (sf, pd) => DefineProxyType(pd));

            Tester tester = container.GetInstance<Tester>();

            var result = tester.DoTest();
            Console.WriteLine(result);
        }

        static void DefineProxyType(ProxyDefinition proxyDefinition)
        {
            // The interceptor applies only to methods whose name contains "DoTest".
            proxyDefinition.Implement(
                () => new AuditInterceptor(),
                m => m.Name.Contains("DoTest"));
        }
    }
}
