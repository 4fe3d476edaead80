namespace LANSANIA.Adapter.Integration.Generic
{
	using System;

	/// <summary>
	/// Describes an integration method that a component defines at run time (see <see cref="IDynamicMethods"/>).
	/// </summary>
	[Serializable]
	public class DynamicMethodInfo
	{
		/// <summary>The method name used to invoke it.</summary>
		public string Name { get; set; }
		/// <summary>The name shown to the user.</summary>
		public string DisplayName { get; set; }
		/// <summary>The description.</summary>
		public string Description { get; set; }
		/// <summary>The parameters in call order.</summary>
		public DynamicParameterInfo[] Parameters { get; set; }
		/// <summary>The return value, or null for none.</summary>
		public DynamicParameterInfo ReturnValue { get; set; }
	}

	/// <summary>
	/// Describes a parameter or the return value of a <see cref="DynamicMethodInfo"/>.
	/// </summary>
	[Serializable]
	public class DynamicParameterInfo
	{
		/// <summary>The parameter name.</summary>
		public string Name { get; set; }
		/// <summary>The name shown to the user.</summary>
		public string DisplayName { get; set; }
		/// <summary>The description.</summary>
		public string Description { get; set; }
		/// <summary>The parameter type.</summary>
		public Type Type { get; set; }
		/// <summary>In, out or both.</summary>
		public ParameterDirection Direction { get; set; }
	}

	/// <summary>
	/// The directions of a dynamic parameter; they are the values of <see cref="ParameterDirection"/>.
	/// </summary>
	public static class DynamicParameterDirection
	{
		/// <summary>An input parameter.</summary>
		public const ParameterDirection In = ParameterDirection.IsIn;
		/// <summary>An output parameter.</summary>
		public const ParameterDirection Out = ParameterDirection.IsOut;
	}
}
