/*
 * Builds AIS type definitions by reflection from CLR classes derived from AisDocument or
 * AisDocumentCollection, caching each result per type and UI culture. DeriveAisComplexType is the
 * entry point: it creates a fresh AisTypeSet and a typeList that maps CLR full names to AIS type
 * names, then passes both through DeriveAisDocumentType, DeriveAisDocumentCollectionType and
 * DeriveAisPropertyTypes, which call each other recursively for nested documents and collections.
 * Names, captions, descriptions and property settings come from Ais* attributes, and resource
 * strings override captions and descriptions when a resource manager is available. A type's
 * typeList entry is added before its members are walked, so a type met again during the walk is
 * taken from the set instead of being derived anew.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Resources;
using LANSANIA.Adapter.Data.Types;
namespace LANSANIA.Adapter.Data.Helpers
{
	public sealed class AisReflectionHelper
	{
		#region Private Fields

		/// <summary>
		/// Cache of derived complex types keyed by full type name, a slash and the current UI
		/// culture name. The culture is part of the key because captions and descriptions can come
		/// from culture-dependent resources. Every read and write of the table happens under a lock
		/// on it.
		/// </summary>
		private static Hashtable reflectedTypes = new Hashtable();
		
		#endregion

		#region Private Constructor
		
		//we want a pure utility class, so no instantiation allowed
		private AisReflectionHelper() {}
		
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the cached definition when there is one. Otherwise it derives the definition
		/// outside the lock, so two threads can derive the same type at once; the ContainsKey check
		/// stops the second Add from throwing, and the later thread returns its own result while
		/// the cache keeps the first.
		/// </summary>
		public static AisComplexTypeBase DeriveAisComplexType(Type type)
		{
			AisComplexTypeBase aisComplexType;

			lock(reflectedTypes)
				aisComplexType = (AisComplexTypeBase)reflectedTypes[type.FullName + '/' + System.Threading.Thread.CurrentThread.CurrentUICulture.Name];
			if (aisComplexType != null)
				return aisComplexType;

			System.Resources.ResourceManager resourceManager = null;

			AisTypeSet aisTypeSet = new AisTypeSet();
			ListDictionary typeList = new ListDictionary();
			
			// An assembly-level AisResourceAttribute supplies the default resource manager for
			// every type derived in this call. If constructing it throws, derivation goes on
			// without resources.
			AisResourceAttribute aisResourceAttribute = Attribute.GetCustomAttribute(type.Assembly, typeof(AisResourceAttribute)) as AisResourceAttribute;
			if (aisResourceAttribute != null && aisResourceAttribute.Name != null)
			{
				try 
				{
					resourceManager = new System.Resources.ResourceManager(aisResourceAttribute.Name, type.Assembly);				
				}
				catch
				{
					resourceManager = null;
				}
			}

			AisCreatorAttribute aisCreatorAttribute = (AisCreatorAttribute)Attribute.GetCustomAttribute(type, typeof(AisCreatorAttribute));
			// A missing or empty creator name leaves Creator as an empty string rather than null.
			if (aisCreatorAttribute != null && aisCreatorAttribute.Name != null && aisCreatorAttribute.Name.Length > 0)
				aisTypeSet.Creator = aisCreatorAttribute.Name;
			else
				aisTypeSet.Creator = string.Empty;

			// IsSubclassOf is false for the type itself, so passing AisDocument or
			// AisDocumentCollection directly, like any unrelated type, ends in
			// AisDataDefinitionException.
			if (type.IsSubclassOf(typeof(AisDocument)))
			{
				aisComplexType = DeriveAisDocumentType(type, aisTypeSet, typeList, resourceManager);
			}
			else if (type.IsSubclassOf(typeof(AisDocumentCollection)))
			{
				aisComplexType = DeriveAisDocumentCollectionType(type, aisTypeSet, typeList, resourceManager);
			}
			else
			{
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisReflectionHelper.NotAValidSubType"), type.FullName));
			}

			// The key is checked again under the lock because another thread may have stored the
			// same type while this one was deriving it.
			lock(reflectedTypes)
			{
				if (!reflectedTypes.ContainsKey(type.FullName + '/' + System.Threading.Thread.CurrentThread.CurrentUICulture.Name))
					reflectedTypes.Add(type.FullName + '/' + System.Threading.Thread.CurrentThread.CurrentUICulture.Name, aisComplexType);
			}

			return aisComplexType;
		}
		
		#endregion

		#region Private Methods

		/// <summary>
		/// Builds the document type for one class, including the properties inherited from
		/// intermediate base classes, and registers it in typeList under the class's full name.
		/// </summary>
		private static AisDocumentType DeriveAisDocumentType(Type type, AisTypeSet aisTypeSet, ListDictionary typeList, System.Resources.ResourceManager resourceManager)
		{
			AisDocumentType aisDocumentType;

			System.Resources.ResourceManager localResourceManager = resourceManager;
			
			// The type was already derived into this type set, for example as the type of an
			// earlier property, so the existing definition is reused.
			if (typeList.Contains(type.FullName))
			{
				return (AisDocumentType)aisTypeSet[(string)typeList[type.FullName]];
			}

			// A type-level resource attribute replaces the resource manager only for this type's
			// own captions. Nested types are derived with the outer resourceManager.
			AisResourceAttribute aisResourceAttribute = Attribute.GetCustomAttribute(type, typeof(AisResourceAttribute)) as AisResourceAttribute;
			if(aisResourceAttribute != null && aisResourceAttribute.Name != null)
			{
				try
				{
					localResourceManager = new System.Resources.ResourceManager(aisResourceAttribute.Name, type.Assembly);
				}
				catch {}
			}

			AisNamingAttribute aisNamingAttribute = (AisNamingAttribute)Attribute.GetCustomAttribute(type, typeof(AisNamingAttribute));
			string aisTypeName;
			if (aisNamingAttribute != null && aisNamingAttribute.Name != null)
				aisTypeName = aisNamingAttribute.Name;
			else
				aisTypeName = type.Name;

			// For class B : A where A : AisDocument, A is derived first as "A" with its declared
			// properties; its typeList entry is then removed, and the same object is renamed to
			// B's name and bound to B. B's declared properties are then added, so B's definition
			// holds both levels.
			if (!type.BaseType.Equals(typeof(AisDocument))
				&& !type.BaseType.Equals(typeof(AisComplexBase))
				&& !type.BaseType.Equals(typeof(Object)))
			{
			    aisDocumentType = DeriveAisDocumentType(type.BaseType, aisTypeSet, typeList, resourceManager);
				// SystemType still points to the base class at this point, so this removes the
				// base class's entry.
				typeList.Remove(aisDocumentType.SystemType.FullName);
				aisDocumentType.SetName(aisTypeName);
				aisDocumentType.SetSystemType(type);
			}
			else
			{
				aisDocumentType = new AisDocumentType(aisTypeName, aisTypeSet);
				aisDocumentType.SetSystemType(type);
			}

			if (aisNamingAttribute != null)
			{
				if (aisNamingAttribute.Caption != null)
					aisDocumentType.Caption = aisNamingAttribute.Caption;
				if (aisNamingAttribute.Description != null)
					aisDocumentType.Description = aisNamingAttribute.Description;
			}
			// Resource strings are applied after the naming attribute, so a resource caption or
			// description wins over the attribute value.
			if (localResourceManager != null)
			{
				if (localResourceManager.GetString(type.FullName + ".$Caption") != null)
					aisDocumentType.Caption = localResourceManager.GetString(type.FullName + ".$Caption");
				if (localResourceManager.GetString(type.FullName + ".$Description") != null)
					aisDocumentType.Description = localResourceManager.GetString(type.FullName + ".$Description");
			}

			// Registered before the properties are walked, so a property whose type is this same
			// class finds it in typeList instead of recursing forever.
			typeList.Add(type.FullName, aisDocumentType.Name); 

			aisDocumentType = DeriveAisPropertyTypes(aisDocumentType, type, aisTypeSet, typeList, resourceManager, localResourceManager);
			
			return aisDocumentType;
		}

		/// <summary>
		/// Builds a collection type whose item type comes from an Add method declared on the
		/// collection class itself. The item's document type is derived into the same type set when
		/// it is not already there.
		/// </summary>
		private static AisDocumentCollectionType DeriveAisDocumentCollectionType(Type type, AisTypeSet aisTypeSet, ListDictionary typeList, System.Resources.ResourceManager resourceManager)
		{
			AisDocumentCollectionType aisDocumentCollectionType;
			AisDocumentType aisDocumentType;
		
			System.Reflection.MethodInfo methodInfo = null;
			System.Reflection.ParameterInfo[] methodInfoParameters;
			System.Reflection.ParameterInfo itemInfo;
			Type itemType = null;
			System.Resources.ResourceManager localResourceManager = resourceManager;

			bool validAddMethodFound = false;

			if (typeList.Contains(type.FullName))
			{
				return (AisDocumentCollectionType)aisTypeSet[(string)typeList[type.FullName]];
			}

			AisResourceAttribute aisResourceAttribute = Attribute.GetCustomAttribute(type, typeof(AisResourceAttribute)) as AisResourceAttribute;
			if(aisResourceAttribute != null && aisResourceAttribute.Name != null)
			{
				try
				{
					localResourceManager = new System.Resources.ResourceManager(aisResourceAttribute.Name, type.Assembly);
				}
				catch {}
			}

			//loop over all public methods of our instance class
			//we want to check if there is a "Add" method, that is defined in this object class only (no inherited members)
			//the input parameter type of the method has to be a class derived from AisDocument
			foreach(System.Reflection.MethodInfo currentMethodInfo in type.GetMethods(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod))
			{
				methodInfo = currentMethodInfo;
				// The first Add that GetMethods returns with exactly one parameter of an
				// AisDocument subclass fixes the item type. Inherited Add methods are not
				// considered because of DeclaredOnly.
				if (methodInfo.Name.Equals("Add"))
				{
					methodInfoParameters = methodInfo.GetParameters();
					if (methodInfoParameters.Length == 1)
					{
						itemInfo = methodInfoParameters[0];
						itemType = itemInfo.ParameterType;
						if (itemType.IsSubclassOf(typeof(AisDocument)))
						{
							validAddMethodFound = true;
							break;
						}
					}
				}
			}

			// A collection class without such an Add method cannot be described and is rejected.
			if (!validAddMethodFound)
				throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisReflectionHelper.NoValidAddMethodDefined"), type.FullName));
			
			AisNamingAttribute collectionNamingAttribute = (AisNamingAttribute)Attribute.GetCustomAttribute(type, typeof(AisNamingAttribute));
			
			string	aisCollectionTypeName;
			
			if (collectionNamingAttribute != null && collectionNamingAttribute.Name != null)
				aisCollectionTypeName = collectionNamingAttribute.Name;
			else
				aisCollectionTypeName = type.Name;

			// The collection is registered before its item type is derived, so an item property
			// that refers back to this collection is found through typeList.
			typeList.Add(type.FullName, aisCollectionTypeName);
			
			// The item name follows the same rule DeriveAisDocumentType uses, naming attribute
			// first and then the class name, so it matches the name the derived item type gets.
			AisNamingAttribute itemNamingAttribute = (AisNamingAttribute)Attribute.GetCustomAttribute(itemType, typeof(AisNamingAttribute));

			string aisItemTypeName;
			if (itemNamingAttribute != null && itemNamingAttribute.Name != null)
				aisItemTypeName = itemNamingAttribute.Name;
			else
				aisItemTypeName = itemType.Name;

			aisDocumentCollectionType = new AisDocumentCollectionType(aisCollectionTypeName, aisTypeSet, aisItemTypeName);

			if (typeList.Contains(itemType.FullName))
			{
				aisDocumentType = (AisDocumentType)aisTypeSet[(string)typeList[itemType.FullName]];
			}
			else
			{
				aisDocumentType = DeriveAisDocumentType(itemType, aisTypeSet, typeList, resourceManager);
			}

			aisDocumentCollectionType.SetSystemType(type);
			if (collectionNamingAttribute != null)
			{
				if (collectionNamingAttribute.Caption != null)
					aisDocumentCollectionType.Caption = collectionNamingAttribute.Caption;
				if (collectionNamingAttribute.Description != null)
					aisDocumentCollectionType.Description = collectionNamingAttribute.Description;
			}
			// As for documents, resource strings override the naming attribute's caption and
			// description.
			if (localResourceManager != null)
			{
				if (localResourceManager.GetString(type.FullName + ".$Caption") != null)
					aisDocumentCollectionType.Caption = localResourceManager.GetString(type.FullName + ".$Caption");
				if (localResourceManager.GetString(type.FullName + ".$Description") != null)
					aisDocumentCollectionType.Description = localResourceManager.GetString(type.FullName + ".$Description");
			}

			return aisDocumentCollectionType;
		}

		private static AisDocumentType DeriveAisPropertyTypes(AisDocumentType aisDocumentType, Type type, AisTypeSet aisTypeSet, ListDictionary typeList, System.Resources.ResourceManager resourceManager, System.Resources.ResourceManager localResourceManager)
		{
			// Without a type-level resource manager, property captions fall back to the
			// assembly-level one.
			if (localResourceManager == null)
				localResourceManager = resourceManager;

			AisDocumentType newAisDocumentType;
			AisDocumentCollectionType newAisDocumentCollectionType;
			AisPropertyType newAisPropertyType;
			
			AisValueType aisValueType;		
			System.Reflection.MethodInfo[] methodInfo = type.GetMethods(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod);
			System.Reflection.MemberInfo[] memberInfo;
			System.Reflection.PropertyInfo propertyInfo;
			Type propertyType;
			AisNamingAttribute aisNamingAttribute;
			AisPropertyAttribute aisPropertyAttribute;
			AisIdentityAttribute aisIdentityAttribute;
			string propertyName;
			bool isExcluded, isReadOnly, isNullable;
			Type propertyInterface;
			StringCollection handledPropertyNames = new StringCollection();

			object[] attributes;

			// Properties are found through their get_ and set_ accessor methods. DeclaredOnly
			// limits this to the current class, since base-class properties are added while the
			// base level is derived.
			foreach (System.Reflection.MethodInfo currentMethodInfo in methodInfo)
			{
				propertyInterface = null;
				aisNamingAttribute = null;
				aisPropertyAttribute = null;
				aisIdentityAttribute = null;
				isExcluded = false;
				isReadOnly = false;
				isNullable = true;

				if (currentMethodInfo.Name.StartsWith("get_") || currentMethodInfo.Name.StartsWith("set_"))
				{			
					propertyName = currentMethodInfo.Name.Substring(4);

					// If the accessor's property name is already defined, for example by a base
					// class, a getter throws PropertyAlreadyExists and a setter is skipped.
					if (aisDocumentType.PropertyTypes.Contains(propertyName))
					{
						if (!currentMethodInfo.Name.StartsWith("set_"))
							throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisReflectionHelper.PropertyAlreadyExists"), propertyName, aisDocumentType.Name));
					}
					else if (!handledPropertyNames.Contains(propertyName))
					{
						// Records the accessor name so that the second accessor of a renamed or
						// excluded property, which never appears in PropertyTypes under that name,
						// is not processed again.
						handledPropertyNames.Add(propertyName);
						// GetMethod with default binding finds only public setters, so a property
						// with a non-public setter is marked read-only.
						if(type.GetMethod("set_" + propertyName) == null)
							isReadOnly = true;

						memberInfo = type.GetMember(propertyName, System.Reflection.MemberTypes.Property, System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod);

						// Attributes are read with inherit set to true, so attributes on an
						// overridden base property also count.
						attributes = memberInfo[0].GetCustomAttributes(true);

						foreach (object currentAttribute in attributes)
						{
							if (currentAttribute is AisNamingAttribute)
							{
							   aisNamingAttribute = (AisNamingAttribute)currentAttribute;
							}
							else if (currentAttribute is AisPropertyAttribute)
							{
								aisPropertyAttribute = (AisPropertyAttribute)currentAttribute;
							}
							else if (currentAttribute is AisIdentityAttribute)
							{
								aisIdentityAttribute = (AisIdentityAttribute)currentAttribute;
							}
							else if (currentAttribute is AisExcludeAttribute)
							{
								// An excluded property gets no definition at all, whatever other
								// attributes it carries.
								isExcluded = true;
								break;
							}
						}
							
						if (!isExcluded)
						{
							propertyInfo = (System.Reflection.PropertyInfo)memberInfo[0];
							propertyType = propertyInfo.PropertyType;
										
							// A rename to a name that already exists in the document type throws,
							// just like a clash on the accessor name.
							if (aisNamingAttribute != null && aisNamingAttribute.Name != null)
							{
								if (aisDocumentType.PropertyTypes.Contains(aisNamingAttribute.Name))
									throw new AisDataDefinitionException(string.Format(AisRes.GetString("AisReflectionHelper.PropertyAlreadyExists"), aisNamingAttribute.Name, aisDocumentType.Name));
										
								propertyName = aisNamingAttribute.Name;
							}

							// Document and collection properties reference another complex type by
							// name, deriving that type first if this type set does not yet hold
							// it.
							if (propertyType.IsSubclassOf(typeof(AisDocument)))
							{
								if (typeList.Contains(propertyType.FullName))
									newAisDocumentType = (AisDocumentType)aisTypeSet[(string)typeList[propertyType.FullName]];
								else
									newAisDocumentType = DeriveAisDocumentType(propertyType, aisTypeSet, typeList, resourceManager);
									        
								newAisPropertyType = aisDocumentType.PropertyTypes.Add(propertyName, AisComplexType.AisDocument, newAisDocumentType.Name);
							}
							else if (propertyType.IsSubclassOf(typeof(AisDocumentCollection)))
							{
								if (typeList.Contains(propertyType.FullName))
									newAisDocumentCollectionType = (AisDocumentCollectionType)aisTypeSet[(string)typeList[propertyType.FullName]];
								else
									newAisDocumentCollectionType = DeriveAisDocumentCollectionType(propertyType, aisTypeSet, typeList, resourceManager);
													
								newAisPropertyType = aisDocumentType.PropertyTypes.Add(propertyName, AisComplexType.AisDocumentCollection, newAisDocumentCollectionType.Name);
							}							
							else
							{
								aisValueType = AisCommonHelper.MapSystemTypeToAisValueType(propertyType);

								// Only value types implementing IAisValueType, and strings, may be
								// null. A plain int or DateTime property gets Nullable set to
								// false, while a string property stays nullable.
								propertyInterface = propertyType.GetInterface("IAisValueType");
								if(propertyInterface == null && !propertyType.Equals(typeof(string)))
									isNullable = false;

								newAisPropertyType = aisDocumentType.PropertyTypes.Add(propertyName, aisValueType);								
								newAisPropertyType.Nullable = isNullable;
							}
								                
							// ReadOnly is only ever set to true here, never cleared.
							if (isReadOnly)
								newAisPropertyType.ReadOnly = isReadOnly;

							if (aisPropertyAttribute != null)
							{
								// A string default is converted to the property's AIS value type.
								// Any other default object is stored unchanged.
								if(aisPropertyAttribute.DefaultValue is string)
									aisDocumentType.PropertyTypes[propertyName].DefaultValue = AisCommonHelper.GetSystemInstanceFromAisType(newAisPropertyType.ValueType, (string)aisPropertyAttribute.DefaultValue);
								else
									aisDocumentType.PropertyTypes[propertyName].DefaultValue = aisPropertyAttribute.DefaultValue;

								// Lookups use propertyName, which already holds the renamed name,
								// so they hit the entry that was just added.
								aisDocumentType.PropertyTypes[propertyName].DefaultValueType = aisPropertyAttribute.DefaultValueType;
								aisDocumentType.PropertyTypes[propertyName].Permanent = aisPropertyAttribute.Permanent;
								aisDocumentType.PropertyTypes[propertyName].Required = aisPropertyAttribute.Required;
								aisDocumentType.PropertyTypes[propertyName].MaxLength = aisPropertyAttribute.MaxLength;
							}
							if (aisNamingAttribute != null)
							{
								if (aisNamingAttribute.Caption != null)
									newAisPropertyType.Caption = aisNamingAttribute.Caption;
								if (aisNamingAttribute.Description != null)
									newAisPropertyType.Description = aisNamingAttribute.Description;
							}
							if (aisIdentityAttribute != null)
							{
								newAisPropertyType.Identity = true;
								newAisPropertyType.IdentityProviderName = aisIdentityAttribute.IdentityProviderName;
								newAisPropertyType.PrimaryIdentity = aisIdentityAttribute.Primary;
							}
							// Resource keys use the full class name and the final property name.
							// For a property renamed to Total on class Shop.Order, the key is
							// Shop.Order.Total.$Caption.
							if (localResourceManager != null)
							{
								if (localResourceManager.GetString(type.FullName + "." + propertyName + ".$Caption") != null)
									newAisPropertyType.Caption = localResourceManager.GetString(type.FullName + "." + propertyName + ".$Caption");
								if (localResourceManager.GetString(type.FullName + "." + propertyName + ".$Description") != null)
									newAisPropertyType.Description = localResourceManager.GetString(type.FullName + "." + propertyName + ".$Description");
							}
						}
					}
				}
			}
			return aisDocumentType;
		}

		#endregion	
	}
}
