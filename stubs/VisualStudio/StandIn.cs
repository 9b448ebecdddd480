// Stand-in for Visual Studio's automation objects (not the real IDE): a transparent proxy answers any
// interface of the interop package from a plain class that holds only the members the add-in calls.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VisualStudio
{
    public class StandIn : RealProxy, IRemotingTypeInfo
    {
        public object Target { get; }

        StandIn(object target, Type type) : base(type)
        {
            Target = target;
        }

        /// <summary>Gives the plain object as the IDE interface T.</summary>
        public static T Of<T>(object target) => (T)Wrap(target, typeof(T));

        /// <summary>Gives back the plain object behind a stand-in, or the object itself.</summary>
        public static T Unwrap<T>(object value) =>
            (T)(RemotingServices.IsTransparentProxy(value) ? ((StandIn)RemotingServices.GetRealProxy(value)).Target : value);

        static object Wrap(object value, Type type) =>
            value == null || !type.IsInterface || type.IsInstanceOfType(value) ? value : new StandIn(value, type).GetTransparentProxy();

        public string TypeName { get; set; }

        // A stand-in may be cast to any interface, as a COM object may be queried for one.
        public bool CanCastTo(Type type, object o) => true;

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var method = (MethodInfo)call.MethodBase;
            var args = call.Args;
            var own = Target.GetType().GetMethods().FirstOrDefault(m => m.Name == method.Name && m.GetParameters().Length == args.Length);
            if (own == null)
            {
                return new ReturnMessage(new NotImplementedException(Target.GetType().Name + " has no " + method.Name), call);
            }

            // An omitted optional argument arrives as Type.Missing, which reflection would refuse.
            for (var i = 0; i < args.Length; i++)
            {
                args[i] = args[i] is Missing ? null : args[i];
            }

            try
            {
                var result = own.Invoke(Target, args);
                return new ReturnMessage(Wrap(result, method.ReturnType), args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException error)
            {
                return new ReturnMessage(error.InnerException, call);
            }
        }
    }
}
