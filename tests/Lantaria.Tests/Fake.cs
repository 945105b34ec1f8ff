using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Lantaria.Tests
{
    /// <summary>
    /// Test double for an interface: every call is answered by the given function, which gets the
    /// member name and the arguments and may set out arguments in place.
    /// </summary>
    internal class Fake<T> : RealProxy
    {
        private readonly Func<string, object[], object> _answer;

        private Fake(Func<string, object[], object> answer)
            : base(typeof(T))
        {
            _answer = answer;
        }

        public static T Create(Func<string, object[], object> answer)
        {
            return (T)new Fake<T>(answer).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            object[] arguments = call.Args;
            object result = _answer(call.MethodName, arguments);
            return new ReturnMessage(result, arguments, arguments.Length, call.LogicalCallContext, call);
        }
    }
}
