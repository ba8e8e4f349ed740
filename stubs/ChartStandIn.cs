/*
 * Stand-in for the COM charting component, which cannot be had on these machines (a native
 * renderer reached through COM). It answers any of the TeeChart interfaces the way the component's
 * dispatch does: a property's setter keeps the value under its DispId (and index) and its getter
 * gives it back; a member whose type is one of the interfaces gives a child stand-in of that type,
 * the same one each time; every call, accessors included, is kept with its name and arguments in
 * Calls, which the stand-in shares with its children, and a method returns its type's default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace TeeChart.Stubs
{
    public class ChartStandIn : RealProxy
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public List<KeyValuePair<string, object[]>> Calls { get; }

        public ChartStandIn(Type type) : this(type, new List<KeyValuePair<string, object[]>>())
        {
        }

        private ChartStandIn(Type type, List<KeyValuePair<string, object[]>> calls) : base(type)
        {
            Calls = calls;
        }

        /// <summary>Makes a stand-in of T and gives it with its call log.</summary>
        public static T Create<T>(out List<KeyValuePair<string, object[]>> calls)
        {
            ChartStandIn standIn = new ChartStandIn(typeof(T));
            calls = standIn.Calls;
            return (T)standIn.GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            object[] args = call.Args;
            DispIdAttribute dispId = method.GetCustomAttribute<DispIdAttribute>();
            string key = (dispId == null ? method.Name : dispId.Value.ToString()) + "|";
            object result;
            Calls.Add(new KeyValuePair<string, object[]>(method.Name, args));
            if (method.IsSpecialName && method.Name.StartsWith("set_"))
            {
                values[key + string.Join(",", args.Take(args.Length - 1))] = args[args.Length - 1];
                result = null;
            }
            else
            {
                bool getter = method.IsSpecialName && method.Name.StartsWith("get_");
                key += string.Join(",", args);
                Type type = method.ReturnType;
                if (type.IsInterface && type.Namespace == "TeeChart")
                {
                    if (!values.TryGetValue(key, out result))
                    {
                        result = values[key] = new ChartStandIn(type, Calls).GetTransparentProxy();
                    }
                }
                else if (!getter || !values.TryGetValue(key, out result))
                {
                    result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                }
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
