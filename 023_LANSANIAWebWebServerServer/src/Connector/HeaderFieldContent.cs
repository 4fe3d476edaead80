/*
 * Accumulates the parsed string values of one header field type, and uses that type's Parser to
 * turn each byte buffer into values. Further values can come from more buffers or from another
 * instance of the same type. A second non-empty batch is rejected unless the type allows multiple
 * header fields. GetValues returns everything in arrival order, and GetCombinedValue joins the
 * values with commas.
 */
using System;
using System.Collections;

namespace LANSANIA.Web.WebServer.Server.Connector
{
	internal class HeaderFieldContent
	{	
		private HeaderFieldType headerFieldType;
		private ArrayList rawContent;
		private ArrayList content;

		/////////////////////////////////////////////////////////////
		// Constructors
		/////////////////////////////////////////////////////////////
		internal HeaderFieldContent(HeaderFieldType headerFieldType) 
		{
			if (null == headerFieldType) 
			{
				throw new ArgumentNullException("headerFieldType");
			}
			this.headerFieldType = headerFieldType;
			
			this.rawContent = new ArrayList();
			this.content = new ArrayList();
		}

		internal HeaderFieldContent(HeaderFieldType headerFieldType, ByteBuffer content) 
		{
			if (null == headerFieldType) 
			{
				throw new ArgumentNullException("headerFieldType");
			}
			if (null == content) 
			{
				throw new ArgumentNullException("content");
			}
			
			this.headerFieldType = headerFieldType;
			this.rawContent = new ArrayList();
			this.rawContent.Add(content);
			this.content = new ArrayList();
			// The buffer is kept in rawContent and its parsed values seed the list; no
			// multiple-field check applies here, so one buffer can yield several values.
			this.content.AddRange(headerFieldType.Parser(content));
		}

		/////////////////////////////////////////////////////////////
		// Public/Protected/Internal/Private Properties
		/////////////////////////////////////////////////////////////
		internal bool HasContent 
		{ 
			get 
			{
				return 0 < this.content.Count;
			}
		}

		/////////////////////////////////////////////////////////////
		// Public/Protected/Internal/Private Methods
		/////////////////////////////////////////////////////////////
		internal void Add(ByteBuffer newContentBytes) 
		{
			if (null == newContentBytes) 
			{
				throw new ArgumentNullException("newContentBytes");
			}

			string[] newContent = headerFieldType.Parser(newContentBytes);
			// A buffer that parses to nothing is ignored before the multiple-field check, so it
			// never causes a rejection.
			if (null == newContent || 0 == newContent.Length) 
			{
				return;
			}

			// The first non-empty batch is always accepted; for a type that does not allow
			// multiple fields, Add of a then Add of b throws on b.
			if (HasContent && !headerFieldType.MultipleHeaderFieldsAllowed) 
			{
				throw new ArgumentException("Multiple header values not allowed!", "newContentBytes");
			}
			content.AddRange(newContent);
		}

		internal void Add(HeaderFieldContent otherHeaderFieldContent) 
		{
			if (null == otherHeaderFieldContent) 
			{
				throw new ArgumentNullException();
			}

			// Merging is allowed only between contents whose types are equal under
			// HeaderFieldType.Equals.
			if (!headerFieldType.Equals(otherHeaderFieldContent.headerFieldType)) 
			{
				string template = "Invalid header field type. Expected {0}, but got {1}.";
				string message = string.Format(template, headerFieldType, otherHeaderFieldContent.headerFieldType);
				throw new ArgumentException(message);
			}

			// Merging is refused only when both sides already hold values; if either side is
			// empty, the merge goes through even for single-field types.
			if (HasContent && otherHeaderFieldContent.HasContent && !headerFieldType.MultipleHeaderFieldsAllowed) 
			{
				throw new ArgumentException("Multiple header values not allowed!", "otherHeaderFieldContent");
			}

			content.AddRange(otherHeaderFieldContent.content);
		}

		internal string[] GetValues() 
		{
			return (string[])content.ToArray(typeof(string));
		}

		internal string GetCombinedValue() 
		{
			return Join(GetValues());
		}

		/////////////////////////////////////////////////////////////
		// Helpers
		/////////////////////////////////////////////////////////////
		private string Join(string[] values) 
		{
			if (null == values) 
			{
				return null;
			}
			// Values a and b give "a,b", and an empty list gives an empty string.
			return string.Join(",", values);
		}

		private string[] Split(string v) 
		{
			if (null == v) 
			{
				return null;
			}
			return v.Split(new char[]{','});
		}
	}
}
