/*
 * Passes each intercepted call straight through to the target, returning its result unchanged.
 */
using LightInject.Interception;

namespace TestAOP
{
    public class AuditInterceptor : IInterceptor
    {
        public object Invoke(IInvocationInfo invocationInfo)
        {
            return invocationInfo.Proceed();
        }

    }
}
