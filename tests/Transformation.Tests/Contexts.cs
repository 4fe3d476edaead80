using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace Transformation.Tests
{
	/// <summary>
	/// Stand-in for the contexts the server (015, with 017's Models/Contexts) gives components: an
	/// interface whose members are given as "get_Name"/"Method" -> value, or -> Func&lt;object[],
	/// object&gt; for calls; members not given return their type's default. A list stand-in answers
	/// Count, Contains, this[index], this[name] and GetEnumerator over the given items.
	/// </summary>
	class Stub : RealProxy
	{
		readonly Dictionary<string, object> members = new Dictionary<string, object>();
		readonly IList items;
		readonly IEnumerator cursor;

		Stub(Type type, IList items, IEnumerator cursor, object[] pairs) : base(type)
		{
			this.items = items;
			this.cursor = cursor;
			for (int i = 0; i < pairs.Length; i += 2) members[(string)pairs[i]] = pairs[i + 1];
		}

		public static T Of<T>(params object[] pairs)
		{
			return (T)new Stub(typeof(T), null, null, pairs).GetTransparentProxy();
		}

		public static T List<T>(IList items)
		{
			return (T)new Stub(typeof(T), items, null, new object[0]).GetTransparentProxy();
		}

		object Find(object key)
		{
			if (key is int) return items[(int)key];
			foreach (object item in items)
			{
				if ((item is IContext ? ((IContext)item).Name : ((ComponentBase)item).Name) == (string)key) return item;
			}
			return null;
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
			object value;
			if (cursor != null)
				value = call.MethodName == "MoveNext" ? cursor.MoveNext() : cursor.Current;
			else if (items != null)
				value = call.MethodName == "GetEnumerator" ? new Stub(returnType, null, items.GetEnumerator(), new object[0]).GetTransparentProxy()
					: call.MethodName == "get_Count" ? items.Count
					: call.MethodName == "Contains" ? Find(call.Args[0]) != null : Find(call.Args[0]);
			else if (!members.TryGetValue(call.MethodName, out value))
				value = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
			Func<object[], object> f = value as Func<object[], object>;
			return new ReturnMessage(f != null ? f(call.Args) : value, null, 0, call.LogicalCallContext, call);
		}

		/// <summary>
		/// A collaboration as the server sets it up: created without arguments, then given its
		/// context, which lists the functoid components (created with the collaboration as parent
		/// and given their own context) and their contexts. Each [IntegrationMethod] has a method
		/// context with its parameters (the return value first) that invokes it by reflection.
		/// </summary>
		public static CollaborationBase Collaboration(params Type[] functoidTypes)
		{
			CollaborationBase collaboration = new CollaborationBase();
			ArrayList contexts = new ArrayList(), functoids = new ArrayList();
			foreach (Type type in functoidTypes)
			{
				IFunctoidContext context = null;
				ArrayList methods = new ArrayList();
				foreach (MethodInfo method in type.GetMethods())
				{
					if (!method.IsDefined(typeof(IntegrationMethodAttribute), false)) continue;
					ArrayList parameters = new ArrayList();
					parameters.Add(Of<IIntegrationParameterContext>("get_Name", "return", "get_IsRetval", true, "get_Type", method.ReturnType));
					foreach (ParameterInfo p in method.GetParameters())
					{
						parameters.Add(Of<IIntegrationParameterContext>("get_Name", p.Name, "get_DisplayName", p.Name, "get_Type", p.ParameterType, "get_Position", p.Position, "get_IsIn", true));
					}
					methods.Add(Of<IIntegrationMethodContext>("get_Name", method.Name, "get_DisplayName", method.Name,
						"get_IntegrationParameterContexts", List<IIntegrationParameterContexts>(parameters),
						"get_MethodComponentContext", (Func<object[], object>)(a => context),
						"Invoke", (Func<object[], object>)(a => method.Invoke(a[0], (object[])a[2]))));
				}
				context = Of<IFunctoidContext>("get_Name", ((ComponentAttribute)type.GetCustomAttributes(typeof(ComponentAttribute), false)[0]).Name,
					"get_IntegrationMethodContexts", List<IIntegrationMethodContexts>(methods));
				ComponentBase functoid = (ComponentBase)Activator.CreateInstance(type, collaboration);
				functoid.Context = context;
				contexts.Add(context);
				functoids.Add(functoid);
			}
			collaboration.Context = Of<ICollaborationContext>("get_Name", "Collaboration",
				"get_FunctoidContexts", List<IFunctoidContexts>(contexts), "get_Functoids", List<IFunctoids>(functoids),
				"get_Correlations", List<ICorrelations>(new ArrayList()), "get_Applications", List<IApplications>(new ArrayList()));
			return collaboration;
		}
	}
}
