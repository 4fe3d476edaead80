/*
 * Contract for one node in a type tree, giving its fixed name, node kind and AisType value type,
 * an editable caption and description, its child nodes, extensions and a free Tag object.
 */
namespace LANSANIA.Adapter.Data.Definition
{
	using System;

	public interface IAisNodeType
	{
		string Name { get; }
		string Caption { get; set; }
		string Description { get; set; }
		AisNodeType Type { get; }
		AisType ValueType { get; }
		bool HasChildNodes { get; }
		AisNodeTypeCollection ChildNodes { get; }
		AisExtensionCollection GetExtensions();
		object Tag { get; set; }
	}
}
