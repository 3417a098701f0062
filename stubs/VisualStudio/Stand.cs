// A stand-in for Visual Studio: hands each call on a real EnvDTE interface to the stand-in member of the same name.
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VisualStudio
{
    public class Stand : RealProxy, IRemotingTypeInfo
    {
        private readonly object target;

        private Stand(Type type, object target)
            : base(type)
        {
            this.target = target;
        }

        /// <summary>The stand-in object as the EnvDTE interface</summary>
        public static object Wrap(object target, Type type)
        {
            return new Stand(type, target).GetTransparentProxy();
        }

        private static object Unwrap(object value)
        {
            return RemotingServices.IsTransparentProxy(value) ? ((Stand)RemotingServices.GetRealProxy(value)).target : value;
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            object[] args = Array.ConvertAll(call.Args, Unwrap);
            MethodInfo method = Array.Find(target.GetType().GetMethods(), m => m.Name == call.MethodName && m.GetParameters().Length == args.Length);
            // A real EnvDTE object runs every member of its interface; here a member with no
            // same-named method of the same argument count on the target fails with
            // NotImplementedException.
            if (method == null)
                return new ReturnMessage(new NotImplementedException("The Visual Studio stand-in has no " + call.MethodName), call);
            try
            {
                object result = method.Invoke(target, args);
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                if (result != null && type.IsInterface && !type.IsInstanceOfType(result))
                    result = Wrap(result, type);
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException ex)
            {
                return new ReturnMessage(ex.InnerException, call);
            }
        }

        public string TypeName { get; set; }

        /// <summary>A stand-in answers to whichever EnvDTE interface the add-in casts it to</summary>
        public bool CanCastTo(Type fromType, object o)
        {
            return true;
        }
    }
}
