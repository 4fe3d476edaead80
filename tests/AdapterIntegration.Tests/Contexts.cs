using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace AdapterIntegration.Tests
{
	/// <summary>
	/// A context object as the server hands it to a component: an interface whose members are
	/// given as "get_Name"/"MethodName" -> value, or -> Func&lt;object[], object&gt; for calls.
	/// Members not given return their type's default.
	/// </summary>
	class Stub : RealProxy
	{
		readonly Dictionary<string, object> members = new Dictionary<string, object>();

		Stub(Type type, object[] pairs) : base(type)
		{
			for (int i = 0; i < pairs.Length; i += 2) members[(string)pairs[i]] = pairs[i + 1];
		}

		public static T Of<T>(params object[] pairs)
		{
			return (T)new Stub(typeof(T), pairs).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
			object value;
			if (!members.TryGetValue(call.MethodName, out value))
				value = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
			Func<object[], object> f = value as Func<object[], object>;
			return new ReturnMessage(f != null ? f(call.Args) : value, null, 0, call.LogicalCallContext, call);
		}

		/// <summary>
		/// The integration method contexts of a component, holding the named methods. Like
		/// 017's IntegrationMethodContext, a method context invokes the component's public
		/// method of its name by reflection, with an empty argument list passed as null.
		/// </summary>
		public static TList Methods<TList, TMethod>(params string[] names) where TMethod : IIntegrationMethodContext
		{
			Func<object[], object> item = a => Array.IndexOf(names, a[0]) < 0 ? null : (object)Of<TMethod>(
				"get_Name", a[0],
				"Invoke", (Func<object[], object>)(b =>
				{
					object[] parameters = (object[])b[2];
					return b[0].GetType().InvokeMember((string)a[0], BindingFlags.InvokeMethod, null, b[0],
						parameters != null && parameters.Length == 0 ? null : parameters);
				}));
			return Of<TList>("get_Item", item);
		}

		public static IIntegrationMethodContexts Methods(params string[] names)
		{
			return Methods<IIntegrationMethodContexts, IIntegrationMethodContext>(names);
		}

		/// <summary>Sets a context the way the server does: through ComponentBase.Context.</summary>
		public static T Set<T>(T component, IContext context) where T : ComponentBase
		{
			((ComponentBase)component).Context = context;
			return component;
		}
	}
}
