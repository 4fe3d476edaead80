using System;
using System.Collections;

namespace LANSANIA.Transformation.UI.Data
{
	/// <summary>
	/// Defines a hashing key for the code block hash.
	/// </summary>
	struct CodeBlockKey
	{
		/// <summary>
		/// Equality uses the default field-by-field comparison, so ComponentId, Property and
		/// HasProperty must all match; new CodeBlockKey("a") and new CodeBlockKey("a", "") are
		/// different keys.
		/// </summary>
		public string ComponentId;
		public string Property;
		public bool HasProperty;

		public CodeBlockKey(string componentId, string property)
		{
			ComponentId = componentId;
			// A null property is stored as empty, so (id, null) and (id, "") address the same
			// block.
			if(property != null)
			{
				Property = property;
			}
			else
			{
				Property = string.Empty;
			}
			HasProperty = true;
		}

		public CodeBlockKey(string componentId) : this(componentId, string.Empty)
		{
			// The chained constructor sets HasProperty to true; it is reset here to mark a
			// component-level key.
			HasProperty = false;
		}

		public override int GetHashCode()
		{
			if(HasProperty)
			{
				// A null ComponentId throws here, so every Hashtable lookup with it fails. Swapped
				// values such as ("x","y") and ("y","x") hash alike; equality still tells them
				// apart.
				return ComponentId.GetHashCode() ^ Property.GetHashCode();
			}
		
			return ComponentId.GetHashCode();
		}
	}

	/// <summary>
	/// The code block context holds all code blocks for the design time
	/// designer.
	/// </summary>
	internal class CodeBlockContext
	{
		private Hashtable codeBlocks;

		public CodeBlockContext()
		{
			codeBlocks = new Hashtable();
		}

		/// <summary>
		/// The CodeBlockContextChanged event occurs when the information about
		/// code blocks has been changed.
		/// </summary>
		public event EventHandler CodeBlockContextChanged;

		/// <summary>
		/// Adds a new code block to the component context.
		/// </summary>
		/// <param name="componentId">The code block component Id.</param>
		/// <param name="codeBlock">The code block.</param>
		public void AddCodeBlock(string componentId, string codeBlock)
		{
			CodeBlockBucket aBucket = new CodeBlockBucket();
			aBucket.Property = string.Empty;
			aBucket.ComponentId = componentId;
			// Component-level blocks are always typed Transformation; property-level blocks are
			// always FilterCriteria.
			aBucket.CodeBlockType = CodeBlockType.Transformation;
			aBucket.CodeBlock = codeBlock;
            
			CodeBlockKey aCodeBlockKey = new CodeBlockKey(componentId);
			// Replaces any block already stored under the key; the changed event fires even if the
			// text is the same.
			codeBlocks[aCodeBlockKey] = aBucket;
			PerformCodeBlockContextChanged();
		}

		/// <summary>
		/// Adds a new code block to the component context.
		/// </summary>
		/// <param name="componentId">The code block component Id.</param>
		/// <param name="property">The property name this code block is linked to.</param>
		/// <param name="codeBlock">The code block.</param>
		public void AddCodeBlock(string componentId, string property, string codeBlock)
		{
			CodeBlockBucket aBucket = new CodeBlockBucket();
			// The bucket keeps the property as passed, including null, while the key stores it as
			// empty.
			aBucket.Property = property;
			aBucket.ComponentId = componentId;
			aBucket.CodeBlockType = CodeBlockType.FilterCriteria;
			aBucket.CodeBlock = codeBlock;

			CodeBlockKey aCodeBlockKey = new CodeBlockKey(componentId, property);
			codeBlocks[aCodeBlockKey] = aBucket;
			PerformCodeBlockContextChanged();
		}

		/// <summary>
		/// Returns a code block of a specified component.
		/// </summary>
		/// <param name="componentId">The id of the component.</param>
		public string GetCodeBlock(string componentId)
		{
			CodeBlockKey aCodeBlockKey = new CodeBlockKey(componentId);
            
			CodeBlockBucket bucket =
				(CodeBlockBucket)codeBlocks[aCodeBlockKey];

			if(bucket != null)
			{
				return bucket.CodeBlock;
			}

			return null;
		}

		/// <summary>
		/// Returns the code block of a specified component with the specified property.
		/// </summary>
		/// <param name="componentId">The component id.</param>
		/// <param name="property">The property name the code block is linked to.</param>
		public string GetCodeBlock(string componentId, string property)
		{
			CodeBlockKey aCodeBlockKey = new CodeBlockKey(componentId, property);
            
			CodeBlockBucket bucket =
				(CodeBlockBucket)codeBlocks[aCodeBlockKey];
			
			if(bucket != null)
			{
				return bucket.CodeBlock;
			}

			return null;
		}

		/// <summary>
		/// Returns true if the current code block context has a code
		/// block for a specific component.
		/// </summary>
		/// <param name="componentId">The id of the component.</param>
		public bool HasCodeBlock(string componentId)
		{
			// The Hashtable indexer returns null for a missing key, so absence reads as false.
			return (codeBlocks[new CodeBlockKey(componentId)] != null);
		}
		
		/// <summary>
		/// Returns true if the current code block context has a code
		/// block for a specific component and property.
		/// </summary>
		/// <param name="componentId">The id of the component.</param>
		/// <param name="property">The name of the property the code block is linked to.</param>
		public bool HasCodeBlock(string componentId, string property)
		{
			return (codeBlocks[new CodeBlockKey(componentId, property)] != null);
		}

		/// <summary>
		/// Removes a code block from the context.
		/// </summary>
		/// <param name="componentId">The component id that this
		///  code block is linked to.</param>
		public void RemoveCodeBlock(string componentId)
		{
			CodeBlockKey aCodeBlockKey = new CodeBlockKey(componentId);
			// Removing a missing key is a no-op, but the changed event still fires.
			codeBlocks.Remove(aCodeBlockKey);
			PerformCodeBlockContextChanged();
		}

		/// <summary>
		/// Removes a code block from the context.
		/// </summary>
		/// <param name="componentId">The component id that this
		///  code block is linked to.</param>
		/// <param name="property">The property name this code block is linked to.</param>
		public void RemoveCodeBlock(string componentId, string property)
		{
			CodeBlockKey aCodeBlockKey = new CodeBlockKey(componentId, property);
			codeBlocks.Remove(aCodeBlockKey);
			PerformCodeBlockContextChanged();
		}

    
		/// <summary>
		/// Removes all criterias for a specific component.
		/// </summary>
		/// <param name="componentId">The component id.</param>
		public void RemoveCriterias(string componentId)
		{
			// Keys are collected first because removing entries while enumerating Keys throws
			// InvalidOperationException.
			ArrayList removeKeys = new ArrayList();
			foreach(CodeBlockKey key in codeBlocks.Keys)
			{
				// Only property-level blocks are removed; the component's own block stays. The
				// event fires even when nothing matched.
				if(key.ComponentId == componentId && key.HasProperty)
				{
					removeKeys.Add(key);
				}
			}
			foreach(object key in removeKeys)
			{
				codeBlocks.Remove(key);
			}

			PerformCodeBlockContextChanged();
		}

		/// <summary>
		/// Returns or sets a code block.
		/// </summary>
		/// <param name="componentId">The id of the component.</param>
		public string this[string componentId]
		{
			get
			{
				return GetCodeBlock(componentId);
			}
			set
			{
				// Assigning null removes the block, so null can never be stored through the
				// indexer.
				if(value == null)
				{
					RemoveCodeBlock(componentId);
					return;
				}
				AddCodeBlock(componentId, value);
			}
		}

		/// <summary>
		/// Gets a code block.
		/// </summary>
		/// <param name="componentId">The id of the component that the code block is linked to.</param>
		/// <param name="property">The property name the code bock is linked to.</param>
		public string this[string componentId, string property]
		{
			get
			{
				return GetCodeBlock(componentId, property);
			}
			set
			{
				if(value == null)
				{
					RemoveCodeBlock(componentId, property);
					return;
				}
				AddCodeBlock(componentId, property, value);
			}
		}

		/// <summary>
		/// Returns all code blocks.
		/// </summary>
		public CodeBlockBucket[] GetCodeBlocks()
		{
			CodeBlockBucket[] codeBlocks = new CodeBlockBucket[this.codeBlocks.Keys.Count];
			int i = 0;
			// Hashtable order is unspecified, so the returned array has no defined order.
			foreach(CodeBlockKey codeBlockKey in this.codeBlocks.Keys)
			{
				codeBlocks[i] = this.codeBlocks[codeBlockKey] as CodeBlockBucket;
				i++;
			}
			return codeBlocks;
		}

		/// <summary>
		/// Clears all code blocks.
		/// </summary>
		public void Clear()
		{
			codeBlocks.Clear();
			PerformCodeBlockContextChanged();
		}

		/// <summary>
		/// Performs the code block context changed event.
		/// </summary>
		private void PerformCodeBlockContextChanged()
		{
			if(CodeBlockContextChanged != null)
			{
				CodeBlockContextChanged(this, EventArgs.Empty);
			}
		}

		internal class CodeBlockBucket
		{
			public string ComponentId;
			public string CodeBlock;
			public string Property;
			public CodeBlockType CodeBlockType;
		}

	}
}
