/*
 * Describes the HTTP header fields the connector knows. Each static instance pairs a field name
 * with its category, a flag for whether the field may appear more than once, and a parser that
 * turns the field's raw bytes into string values. Both parsers decode the ByteBuffer through
 * GetString, so the buffer's encoding decides how the bytes become text. Instances create
 * HeaderFieldContent objects bound to themselves. They sort first by category and then by name,
 * while equality and hashing look only at the name and ignore case.
 */
using System;
using LANSANIA.Web.WebServer.Server.Utils;

namespace LANSANIA.Web.WebServer.Server.Connector
{
	internal class HeaderFieldType : IComparable
	{
		/// <summary>
		/// The two shared parsers are declared before the header instances because static field
		/// initializers run in textual order. If they were placed after them, every instance would
		/// receive a null parser.
		/// </summary>
		internal static readonly FieldContentParser		singleParser = new FieldContentParser(ParseSingleValue);
		internal static readonly FieldContentParser		multiParser = new FieldContentParser(ParseSimpleListOfValues);

		/// <summary>
		/// Each entry is built once when the type initializes and is then shared. Equals compares
		/// names ignoring case, so a separately constructed instance named "accept" equals this
		/// one.
		/// </summary>
		internal static readonly HeaderFieldType		Accept = new HeaderFieldType("Accept", HeaderFieldCategory.Request, true, multiParser);
		internal static readonly HeaderFieldType		AcceptCharset = new HeaderFieldType("Accept-Charset", HeaderFieldCategory.Request, true, multiParser);
		internal static readonly HeaderFieldType		AcceptEncoding = new HeaderFieldType("Accept-Encoding", HeaderFieldCategory.Request, true, multiParser);
		internal static readonly HeaderFieldType		AcceptLanguage = new HeaderFieldType("Accept-Language", HeaderFieldCategory.Request, true, multiParser);
		internal static readonly HeaderFieldType		AcceptRanges = new HeaderFieldType("Accept-Ranges", HeaderFieldCategory.Response, true, multiParser);
        internal static readonly HeaderFieldType		Age = new HeaderFieldType("Age", HeaderFieldCategory.Response, false, singleParser);
        internal static readonly HeaderFieldType		Allow = new HeaderFieldType("Allow", HeaderFieldCategory.Entity, true, multiParser);
        /// <summary>
        /// Authorization and Proxy-Authorization allow repeated fields but use the single-value
        /// parser, so commas inside their values are not split.
        /// </summary>
        internal static readonly HeaderFieldType		Authorization = new HeaderFieldType("Authorization", HeaderFieldCategory.Request, true, singleParser);
        internal static readonly HeaderFieldType		CacheControl = new HeaderFieldType("Cache-Control", HeaderFieldCategory.General, true, multiParser);
		internal static readonly HeaderFieldType		Connection = new HeaderFieldType("Connection", HeaderFieldCategory.General, true, multiParser);
		internal static readonly HeaderFieldType		ContentEncoding = new HeaderFieldType("Content-Encoding", HeaderFieldCategory.Entity, true, multiParser);
        internal static readonly HeaderFieldType		ContentLanguage = new HeaderFieldType("Content-Language", HeaderFieldCategory.Entity, true, multiParser);
        internal static readonly HeaderFieldType		ContentLength = new HeaderFieldType("Content-Length", HeaderFieldCategory.Entity, false, singleParser);
        internal static readonly HeaderFieldType		ContentLocation = new HeaderFieldType("Content-Location", HeaderFieldCategory.Entity, false, singleParser);
        internal static readonly HeaderFieldType		ContentMD5 = new HeaderFieldType("Content-MD5", HeaderFieldCategory.Entity, false, singleParser);
        internal static readonly HeaderFieldType		ContentRange = new HeaderFieldType("Content-Range", HeaderFieldCategory.Entity, false, singleParser);
        internal static readonly HeaderFieldType		ContentType = new HeaderFieldType("Content-Type", HeaderFieldCategory.Entity, false, singleParser);
        internal static readonly HeaderFieldType		Cookie = new HeaderFieldType("Cookie", HeaderFieldCategory.Request, true, multiParser);
        internal static readonly HeaderFieldType		Date = new HeaderFieldType("Date", HeaderFieldCategory.General, false, singleParser);
        internal static readonly HeaderFieldType		ETag = new HeaderFieldType("ETag", HeaderFieldCategory.Response, false, singleParser);
        internal static readonly HeaderFieldType		Expect = new HeaderFieldType("Expect", HeaderFieldCategory.Request, true, multiParser);
        internal static readonly HeaderFieldType		Expires = new HeaderFieldType("Expires", HeaderFieldCategory.Entity, false, singleParser);
        internal static readonly HeaderFieldType		From = new HeaderFieldType("From", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		Host = new HeaderFieldType("Host", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		IfMatch = new HeaderFieldType("If-Match", HeaderFieldCategory.Request, true, multiParser);
        internal static readonly HeaderFieldType		IfModifiedSince = new HeaderFieldType("If-Modified-Since", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		IfNoneMatch = new HeaderFieldType("If-None-Match", HeaderFieldCategory.Request, true, multiParser);
        internal static readonly HeaderFieldType		IfRange = new HeaderFieldType("If-Range", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		IfUnmodifiedSince = new HeaderFieldType("If-Unmodified-Since", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		LastModified = new HeaderFieldType("Last-Modified", HeaderFieldCategory.Entity, false, singleParser);
        internal static readonly HeaderFieldType		Location = new HeaderFieldType("Location", HeaderFieldCategory.Response, false, singleParser);
        internal static readonly HeaderFieldType		MaxForwards = new HeaderFieldType("Max-Forwards", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		Pragma = new HeaderFieldType("Pragma", HeaderFieldCategory.General, true, multiParser);
        internal static readonly HeaderFieldType		ProxyAuthenticate = new HeaderFieldType("Proxy-Authenticate", HeaderFieldCategory.Response, true, multiParser);
        internal static readonly HeaderFieldType		ProxyAuthorization = new HeaderFieldType("Proxy-Authorization", HeaderFieldCategory.Request, true, singleParser);
        internal static readonly HeaderFieldType		Range = new HeaderFieldType("Range", HeaderFieldCategory.Request, true, multiParser);
        internal static readonly HeaderFieldType		Referer = new HeaderFieldType("Referer", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		RetryAfter = new HeaderFieldType("Retry-After", HeaderFieldCategory.Response, false, singleParser);
        internal static readonly HeaderFieldType		Server = new HeaderFieldType("Server", HeaderFieldCategory.Response, false, singleParser);
        /// <summary>
        /// Set-Cookie allows several fields but keeps each field's value whole with the
        /// single-value parser, whereas Set-Cookie2 splits on commas.
        /// </summary>
        internal static readonly HeaderFieldType		SetCookie = new HeaderFieldType("Set-Cookie", HeaderFieldCategory.Response, true, singleParser);
        internal static readonly HeaderFieldType		SetCookie2 = new HeaderFieldType("Set-Cookie2", HeaderFieldCategory.Response, true, multiParser);
        internal static readonly HeaderFieldType		SOAPAction = new HeaderFieldType("SOAPAction", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		TE = new HeaderFieldType("TE", HeaderFieldCategory.Request, true, multiParser);
        internal static readonly HeaderFieldType		Trailer = new HeaderFieldType("Trailer", HeaderFieldCategory.General, true, multiParser);
        internal static readonly HeaderFieldType		TransferEncoding = new HeaderFieldType("Transfer-Encoding", HeaderFieldCategory.General, true, multiParser);
        internal static readonly HeaderFieldType		Upgrade = new HeaderFieldType("Upgrade", HeaderFieldCategory.General, true, multiParser);
        internal static readonly HeaderFieldType		UserAgent = new HeaderFieldType("User-Agent", HeaderFieldCategory.Request, false, singleParser);
        internal static readonly HeaderFieldType		Vary = new HeaderFieldType("Vary", HeaderFieldCategory.Response, true, multiParser);
        internal static readonly HeaderFieldType		Via = new HeaderFieldType("Via", HeaderFieldCategory.General, true, multiParser);
        internal static readonly HeaderFieldType		Warning = new HeaderFieldType("Warning", HeaderFieldCategory.General, true, multiParser);
        /// <summary>
        /// WWW-Authenticate keeps its value whole, unlike Proxy-Authenticate, which is split on
        /// commas.
        /// </summary>
        internal static readonly HeaderFieldType		WWWAuthenticate = new HeaderFieldType("WWW-Authenticate", HeaderFieldCategory.Response, true, singleParser);

		private string				name;
		private bool				multipleHeaderFieldsAllowed;
		private FieldContentParser	parser;
		private HeaderFieldCategory	headerFieldCategory;

		/// <summary>
		/// Keeps the four settings as given; only getters expose them, so they cannot change after
		/// construction.
		/// </summary>
		internal HeaderFieldType(string name, HeaderFieldCategory headerFieldCategory, bool multipleHeaderFieldsAllowed, FieldContentParser parser)
		{
			this.name						= name;
			this.headerFieldCategory		= headerFieldCategory;
			this.multipleHeaderFieldsAllowed= multipleHeaderFieldsAllowed;
			this.parser						= parser;
		}

		// Internal accessors
		internal string Name
		{
			get
			{
				return name;
			}
		}

		internal bool MultipleHeaderFieldsAllowed
		{
			get
			{
				return multipleHeaderFieldsAllowed;
			}
		}

		internal FieldContentParser Parser
		{
			get
			{
				return parser;
			}
		}

		internal HeaderFieldCategory Category
		{
			get
			{
				return headerFieldCategory;
			}
		}

		/// <summary>
		/// Builds content bound to this field type; the overload taking a ByteBuffer also hands
		/// over the field's raw bytes.
		/// </summary>
		internal HeaderFieldContent CreateContent()
		{
			return new HeaderFieldContent(this);
		}

		internal HeaderFieldContent CreateContent(ByteBuffer content)
		{
			return new HeaderFieldContent(this, content);
		}

		#region Implementacija IComparable interfejsa

		/// <summary>
		/// Metoda uporedjuje dva objekta tipa HeaderFieldType
		/// </summary>
		/// <param name="obj">Objekat sa kojim se vrši poređenje.</param>
		/// <returns>Ako je vrednost veća od '0' znači da je trenutni objekat veći od objekta 'obj'.
		/// Ako je vrednost manja od '0' znači da je trenutni objekat manji od objekta 'obj'.
		/// Ako je vrednost '0' znači da su objekti jednaki.</returns>
		public int CompareTo(object obj)
		{
			HeaderFieldType headerFieldType = obj as HeaderFieldType;

			// A null argument sorts before any instance (result 1). A non-null argument of another
			// type is rejected with ArgumentException rather than ordered.
			if (null == obj)
				return 1;

			if (null == headerFieldType)
				throw new ArgumentException("obj");

			// Delegates to the typed overload, which repeats the null check.
			return CompareTo(headerFieldType);
		}

		/// <summary>
		/// Metoda uporedjuje dva objekta tipa HeaderFieldType
		/// </summary>
		/// <param name="other">Objekat sa kojim se vrši poređenje.</param>
		/// <returns>Ako je vrednost veća od '0' znači da je trenutni objekat veći od objekta 'obj'.
		/// Ako je vrednost manja od '0' znači da je trenutni objekat manji od objekta 'obj'.
		/// Ako je vrednost '0' znači da su objekti jednaki.</returns>
		public int CompareTo(HeaderFieldType other) 
		{
			if (null == other)
				return 1;
			
			// The category is boxed as an Enum, so the comparison uses the enum's underlying
			// numeric values, not its names.
			int nResult = ((System.Enum) this.Category).CompareTo(other.Category);
            
            // Names are compared only when the categories tie. For example, Accept and Host are
            // both Request fields, so they tie on category and then order by name, which puts
            // Accept first. String.CompareTo does not ignore case, unlike the name check in
            // Equals.
            if (nResult == 0) 
			{
				// Obadvije polja su zaglavlje odredjenog odgovora ili zahtjeva.
				// Moraju se uporediti imena zaglavlja.
				nResult = this.Name.CompareTo(other.Name);               
            }

            return nResult;
        }

		#endregion

		/// <summary>
		/// Metoda vraća ekvivalent ovog objekta u obliku stringa.
		/// </summary>
		/// <returns>The contained string.</returns>
		public override string ToString() 
		{
			return Name;
		}

		/// <summary>
		/// Determines whether the objects are equal.
		/// </summary>
		/// <param name="obj">Object for comparison.</param>
		/// <returns>Returns true if the objects are equal, otherwise false.</returns>
		public override bool Equals(object obj)
		{
			HeaderFieldType h = obj as HeaderFieldType;
			if (h == null)
				return false;

			// The exact runtime type must match, so an instance of a derived class never equals a
			// base instance, even with the same name.
			if (!GetType().Equals(h.GetType()))
				return false;

			// Category, flag and parser are ignored, so two types whose names differ only in case
			// are equal.
			return StringUtils.IsEqualsIgnoreCase(name, h.name);
		}

		/// <summary>
		/// Hash function.
		/// </summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode()
		{
			// Uses the ignore-case hash helper to pair with the ignore-case comparison in Equals.
			return StringUtils.GetHashCodeIgnoreCase(name);
		}

		// Private parsin method

		private static string[] ParseSingleValue(ByteBuffer buffer)
		{
			// GetString returns null when the buffer holds no byte array, which gives a
			// one-element array containing null.
			string value = buffer.GetString();
			return new string[]{value};
		}

		private static string[] ParseSimpleListOfValues(ByteBuffer buffer)
		{
			// Splits on every comma and trims each piece: "gzip, deflate ,br" gives
			// ["gzip","deflate","br"]. An empty string gives one empty entry, and two adjacent
			// commas give an empty entry between them.
			string[] values = buffer.GetString().Split(new char[]{','});
			for (int j = 0; j < values.Length; ++j) 
			{
				values[j] = values[j].Trim(); // elimiance leading & trailing whitespace
			}
			return values;
		}
	}
}
