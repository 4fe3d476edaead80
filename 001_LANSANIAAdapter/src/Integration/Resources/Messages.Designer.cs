using System;
using IStringResource = LANSANIA.Adapter.Integration.Resources.IStringResource;

// ReSharper disable CheckNamespace

namespace LANSANIA.Adapter.Integration.Resources
{
	internal class ResourceFormatter
	{
		public static string GetString(string resourceId)
		{
			return ResourceManagerSingleton.Instance.GetString(resourceId);
		}

		public static string GetString(string resourceId, params object[] objects)
		{
			string resource = ResourceManagerSingleton.Instance.GetString(resourceId);
			return string.Format(resource, objects);
		}

		public static object GetObject(string resourceId)
		{
			return ResourceManagerSingleton.Instance.GetObject(resourceId);
		}

		public static System.Drawing.Image GetImage(string resourceId)
		{
			return ResourceManagerSingleton.Instance.GetObject(resourceId) as System.Drawing.Image;
		}

		public static System.Drawing.Icon GetIcon(string resourceId)
		{
			return ResourceManagerSingleton.Instance.GetObject(resourceId) as System.Drawing.Icon;
		}

		private class ResourceManagerSingleton
		{
			private static System.Resources.ResourceManager _instance;

			private ResourceManagerSingleton()
			{
			}

			protected static System.Resources.ResourceManager CreateInstance()
			{
 				string s = "LANSANIA.Adapter.Integration.Resources.Messages";
				return new System.Resources.ResourceManager(s, System.Reflection.Assembly.GetExecutingAssembly());
			}

			public static System.Resources.ResourceManager Instance
			{
				get
				{
					// acquire a lock on System.Type for this class, to ensure that
					// only one thread will access the following statements at a time.
					System.Type test;
					System.Threading.Monitor.Enter(test = typeof (ResourceManagerSingleton));
					try
					{
						if (_instance == null)
						{
							_instance = CreateInstance();
						}
					}
					finally
					{
						System.Threading.Monitor.Exit(test);
					}
					return _instance;
				}
			}
		}
	}


	internal class Resource_RegstrationException_NotRegistered : IStringResource
	{
		public static string GetString(object arg0, object arg1)
		{
			return ResourceFormatter.GetString("RegstrationException.NotRegistered", arg0, arg1);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("RegstrationException.NotRegistered");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("RegstrationException.NotRegistered");
			}
			else
			{
				text = ResourceFormatter.GetString("RegstrationException.NotRegistered", args);
			}
			return text;
		}
	}

	internal class Resource_RegstrationException_InvalidBaseclass : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("RegstrationException.InvalidBaseclass", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("RegstrationException.InvalidBaseclass");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("RegstrationException.InvalidBaseclass");
			}
			else
			{
				text = ResourceFormatter.GetString("RegstrationException.InvalidBaseclass", args);
			}
			return text;
		}
	}

	internal class Resource_RegstrationException_AlreadyRegistered : IStringResource
	{
		public static string GetString(object arg0, object arg1)
		{
			return ResourceFormatter.GetString("RegstrationException.AlreadyRegistered", arg0, arg1);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("RegstrationException.AlreadyRegistered");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("RegstrationException.AlreadyRegistered");
			}
			else
			{
				text = ResourceFormatter.GetString("RegstrationException.AlreadyRegistered", args);
			}
			return text;
		}
	}

	internal class Resource_OperationNotSupportedException_NotSupported : IStringResource
	{
		public static string GetString(object arg0, object arg1)
		{
			return ResourceFormatter.GetString("OperationNotSupportedException.NotSupported", arg0, arg1);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("OperationNotSupportedException.NotSupported");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("OperationNotSupportedException.NotSupported");
			}
			else
			{
				text = ResourceFormatter.GetString("OperationNotSupportedException.NotSupported", args);
			}
			return text;
		}
	}

	internal class Resource_ContextNotSet : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ContextNotSet", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ContextNotSet");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ContextNotSet");
			}
			else
			{
				text = ResourceFormatter.GetString("ContextNotSet", args);
			}
			return text;
		}
	}

	internal class Resource_OperationNotSupportedException_IntegrationMethod : IStringResource
	{
		public static string GetString(object arg0, object arg1)
		{
			return ResourceFormatter.GetString("OperationNotSupportedException.IntegrationMethod", arg0, arg1);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("OperationNotSupportedException.IntegrationMethod");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("OperationNotSupportedException.IntegrationMethod");
			}
			else
			{
				text = ResourceFormatter.GetString("OperationNotSupportedException.IntegrationMethod", args);
			}
			return text;
		}
	}

	internal class Resource_IdentityProviderNameNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("IdentityProviderNameNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("IdentityProviderNameNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("IdentityProviderNameNull");
			}
			else
			{
				text = ResourceFormatter.GetString("IdentityProviderNameNull", args);
			}
			return text;
		}
	}

	internal class Resource_IdentityProviderTypeNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("IdentityProviderTypeNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("IdentityProviderTypeNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("IdentityProviderTypeNull");
			}
			else
			{
				text = ResourceFormatter.GetString("IdentityProviderTypeNull", args);
			}
			return text;
		}
	}

	internal class Resource_IncompatibleIdentityValueType : IStringResource
	{
		public static string GetString(object arg0, object arg1)
		{
			return ResourceFormatter.GetString("IncompatibleIdentityValueType", arg0, arg1);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("IncompatibleIdentityValueType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("IncompatibleIdentityValueType");
			}
			else
			{
				text = ResourceFormatter.GetString("IncompatibleIdentityValueType", args);
			}
			return text;
		}
	}

	internal class Resource_UnsupportedIdentityValueType : IStringResource
	{
		public static string GetString(object arg0, object arg1)
		{
			return ResourceFormatter.GetString("UnsupportedIdentityValueType", arg0, arg1);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("UnsupportedIdentityValueType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("UnsupportedIdentityValueType");
			}
			else
			{
				text = ResourceFormatter.GetString("UnsupportedIdentityValueType", args);
			}
			return text;
		}
	}

	internal class Resource_Exception_IncompatibleControlType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("Exception.IncompatibleControlType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("Exception.IncompatibleControlType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("Exception.IncompatibleControlType");
			}
			else
			{
				text = ResourceFormatter.GetString("Exception.IncompatibleControlType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Attributes_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Attributes_Condition2IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Attributes_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Attributes_Condition2WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Attributes.Condition2WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Category_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Category_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Category.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_LogEntryType_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_LogEntryType_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.LogEntryType.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_ProcessId_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_ProcessId_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ProcessId.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_CreationDate_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_CreationDate_Condition2IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_CreationDate_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_CreationDate_Condition2WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.CreationDate.Condition2WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_ErrorMsg_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_ErrorMsg_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorMsg.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_ErrorStackTrace_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_ErrorStackTrace_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.ErrorStackTrace.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_MachineName_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_MachineName_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.MachineName.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Message_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_Message_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.Message.Condition1WrongType", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_UserName_Condition1IsNull : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1IsNull");
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1IsNull");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1IsNull");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1IsNull", args);
			}
			return text;
		}
	}

	internal class Resource_ArgumentException_Condition_UserName_Condition1WrongType : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1WrongType", arg0);
		}

		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1WrongType");
		}

		public string GetResource(params object[] args)
		{
			string text;
			if (args == null)
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1WrongType");
			}
			else
			{
				text = ResourceFormatter.GetString("ArgumentException.Condition.UserName.Condition1WrongType", args);
			}
			return text;
		}
	}
}
