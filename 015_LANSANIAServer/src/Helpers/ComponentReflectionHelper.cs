/*
 * Maps a component class to a ComponentType value. It walks up the class's inheritance chain to
 * the class just below a known component base, finds a type of that name in ComponentBase's
 * assembly, and parses that type's name, minus "Base", as the enum member.
 */
using System;
using System.Reflection;

using LANSANIA.Adapter.Integration.Runtime;

namespace LANSANIA.Server.Helpers
{
	internal class ComponentReflectionHelper
	{
		private ComponentReflectionHelper()
		{
		}

		internal static Definition.Services.ComponentType ReflectComponentType(Type type)
		{
			Type temp = type;

			Type findType;
			Type typeForNoReferenceAttribute = null;

			// Stops when temp derives directly from one of the bases or from object, so temp
			// becomes the topmost class below that base.
			while (temp.BaseType != typeof(PersistentComponentBase) &&
				temp.BaseType != typeof(MethodComponentBase) && 
				temp.BaseType != typeof(ComponentBase) &&
				temp.BaseType != typeof(object))
			{
				temp = temp.BaseType;
			}

			if (temp.BaseType == typeof(object))
			{
				return Definition.Services.ComponentType.None;
			}

			string typeName = "LANSANIA.Adapter.Integration." + temp.Name;

			findType = typeof(ComponentBase);
            typeForNoReferenceAttribute = findType.Module.Assembly.GetType(typeName);

			if (typeForNoReferenceAttribute == null)
			{
				typeName = "LANSANIA.Adapter.Integration.Runtime." + temp.Name;
				findType = typeof(ComponentBase);
                typeForNoReferenceAttribute = findType.Module.Assembly.GetType(typeName);

                if (typeForNoReferenceAttribute == null)
				{
					return Definition.Services.ComponentType.None;
				}
			}

			// A class that itself sits just below a base is its own lookup type, so it is not a
			// subclass of it and gets None.
			if (!type.IsSubclassOf(typeForNoReferenceAttribute) || type.IsAbstract)
			{
				return Definition.Services.ComponentType.None;
			}

			// Every "Base" is removed and case is ignored, so a type named FooBase parses as Foo;
			// a name with no matching member makes Enum.Parse throw.
			Definition.Services.ComponentType retType = (Definition.Services.ComponentType)Enum.Parse(
				typeof(Definition.Services.ComponentType),
				typeForNoReferenceAttribute.Name.Replace("Base", ""),
				true);

			return retType;
		}
	}
}
