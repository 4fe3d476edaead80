/*
 * Keeps HTTP header fields by name on a NameObjectCollectionBase, where each name maps to one
 * HeaderFieldContent that gathers every value received for that field. The connector fills it
 * through the internal Add and Set methods with ByteBuffer slices. Readers see each field through
 * GetCombinedValue or GetValues, and ToByteArray encodes the whole set as a header block. The base
 * class's default constructor is used, so name lookups ignore case.
 */
using System;
using System.Collections.Specialized;

namespace LANSANIA.Web.WebServer.Server.Connector
{
	public class InternalHeaderCollection : NameObjectCollectionBase
	{

		//----------------------------------------------------------
		// Construction

		public InternalHeaderCollection()
		{
		}

		public InternalHeaderCollection(InternalHeaderCollection headers)
		{
			// Enumerating a NameObjectCollectionBase yields its keys. Both collections end up
			// holding the same HeaderFieldContent objects, so a later Add on either one appends to
			// the entry that the other also sees.
			foreach (string key in headers)
			{
				// Stores the HeaderFieldContent of the source collection, so the GetContent
				// casts work on a collection copied this way.
				base.BaseAdd(key, headers.GetContent(key));
			}
		}

		//----------------------------------------------------------
		// Property

		public string this[int index]
		{
			get
			{
				HeaderFieldContent content = GetContent(index);
				// An index past the end makes BaseGet throw. Otherwise the result is whatever
				// GetCombinedValue builds from the field's values.
				return content == null ? null : content.GetCombinedValue();
			}
		}

		public string this[String key]
		{
			get
			{
				return Get(key);
			}
		}

		public string Get(String key)
		{
			// A name that was never added gives null, since BaseGet(string) returns null for a
			// missing key.
			HeaderFieldContent content = GetContent(key);
			return content == null ? null : content.GetCombinedValue();
		}

		public string[] AllKeys
		{
			get { return base.BaseGetAllKeys(); }
		}

		public bool HasKeys()
		{
			return base.BaseHasKeys();
		}

		public bool HasKey(string key)
		{
			HeaderFieldContent content = GetContent(key);
			// A name can be present while HasKey is false, when its content object reports no
			// content.
			return content != null && content.HasContent;
		}

		public string GetKey(int index)
		{
			return base.BaseGetKey(index);
		}

		public String[] GetValues(int index)
		{
			HeaderFieldContent content = GetContent(index);
			return content == null ? null : content.GetValues();
		}

		public String[] GetValues(String key)
		{
			HeaderFieldContent content = GetContent(key);
			return content == null ? null : content.GetValues();
		}

		//----------------------------------------------------------
		// Public Method

		public void Clear()
		{
			// Entries can only be dropped one at a time through Remove; clearing the whole set is
			// refused.
			throw new NotSupportedException();
		}

		//----------------------------------------------------------
		// Internal Method

		internal HeaderFieldContent GetContent(int index)
		{
			return (HeaderFieldContent)base.BaseGet(index);
		}

		internal HeaderFieldContent GetContent(String key)
		{
			return (HeaderFieldContent)base.BaseGet(key);
		}

		internal HeaderFieldContent GetContent(HeaderFieldType type)
		{
			// Looks up by the type's Name rather than by the caller's key, so Add finds an
			// existing entry only when that name matches the stored key, ignoring case.
			return (HeaderFieldContent)base.BaseGet(type.Name);
		}

		internal void Add(string key, ByteBuffer content)
		{

			// HeaderFieldTypeの生成比用を抑制する

			StandardHeaderFieldTypes headerFieldTypes = StandardHeaderFieldTypes.GetInstance();
			HeaderFieldType type                      = headerFieldTypes[key];
			HeaderFieldContent hfc                    = GetContent(type);

			// A repeated field, such as a second Cookie line, is appended to the existing content
			// instead of becoming a second entry. BaseSet then stores the same object again under
			// the caller's key.
			if (hfc != null)
			{
				hfc.Add(content);
				base.BaseSet(key, hfc);
				return;
			}

			// On a field's first occurrence, the field type builds the content object for it.
			hfc = type.CreateContent(content);
			base.BaseAdd(key, hfc);
		}

		internal void Remove(String key)
		{
			base.BaseRemove(key);
		}

		internal void Set(String key, ByteBuffer[] value)
		{

			// HeaderFieldTypeの生成比用を抑制する

			StandardHeaderFieldTypes headerFieldTypes = StandardHeaderFieldTypes.GetInstance();
			HeaderFieldType type                      = headerFieldTypes[key];
			// Replaces any existing entry outright; an empty array leaves a content object holding
			// no values.
			HeaderFieldContent hfc                    = type.CreateContent();

			foreach (ByteBuffer buffer in value)
			{
				hfc.Add(buffer);
			}

			base.BaseSet(key, hfc);

		}

		internal void Set(String key, ByteBuffer value)
		{
			// HeaderFieldTypeの生成比用を抑制する
			StandardHeaderFieldTypes headerFieldTypes = StandardHeaderFieldTypes.GetInstance();
			HeaderFieldType type                      = headerFieldTypes[key];
			HeaderFieldContent hfc                    = new HeaderFieldContent(type, value);

			base.BaseSet(key, hfc);
		}

		//----------------------------------------------------------
		// Internal Method

		/// <summary>
		/// GetByteArray
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// "Header Fields" の Encode
		/// </remarks>
		internal byte[] ToByteArray()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder(this.Count * 40);

			String[] keys = this.AllKeys;
			// Fields are written in the order HeaderComparer gives, not in the order they were
			// received.
			Array.Sort(keys, new HeaderComparer());

			foreach (string key in keys)
			{
				// message-header = 
				builder.Append(key);
				// No space follows the colon: Content-Length with value 5 is written as
				// "Content-Length:5" followed by CR LF.
				builder.Append(':');
				builder.Append(this[key]);
				builder.Append('\r');
				builder.Append('\n');
			}

			// CRLF
			builder.Append('\r');
			builder.Append('\n');

			// Now, convert the entire set of control and headers to bytes
			String data = builder.ToString();

			byte[] bytes = GlobalConstants.HttpHeaderContentEncoding.GetBytes(data);
			return bytes;
		}

		//----------------------------------------------------------
		// public Method

		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(this.Count * 40);
			// base.ToString gives the type name. Each field then follows inside braces as
			// name=combined value, on its own LF-terminated line.
			stringBuilder.Append(base.ToString());

			stringBuilder.Append('{');
			stringBuilder.Append('\x000A');
			foreach (string nameObject in this)
			{
				stringBuilder.Append(nameObject);
				stringBuilder.Append('=');
				stringBuilder.Append(this[nameObject]);
				stringBuilder.Append('\x000A');
			}

			stringBuilder.Append('}');
			stringBuilder.Append('\x000A');

			return stringBuilder.ToString();
		}

	}

	/// <summary>
	/// Holds header values that the server compares against; the private constructor keeps the
	/// class from being instantiated.
	/// </summary>
	internal class HeaderFieldValues
	{
		//----------------------------------------------------------
		// Constant

		internal const string Expect100Continue = "100-continue";
		internal const string ConnectionClose = "close";
		internal const string TransferEncodingChunked = "chunked";

		//----------------------------------------------------------
		// Construction

		private HeaderFieldValues()
		{
		}

	}

}
