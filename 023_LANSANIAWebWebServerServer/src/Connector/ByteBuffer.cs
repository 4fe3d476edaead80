using System;
using System.IO;
using System.Text;
using LANSANIA.Web.WebServer.Server.Utils;

namespace LANSANIA.Web.WebServer.Server.Connector
{
	/// <summary>
	/// Implements byte buffer.
	/// </summary>
	public class ByteBuffer
	{
		// Byte buffer
		private byte[]			buf;
		/// <summary>
		/// offset is -1 and buf is null while the buffer has no data; len is 0 in that state.
		/// </summary>
		private int				offset;
		private int				len;

		// Cached createad values
		private string			str;
		private Stream			stream;
		private Encoding		encoding;

		/// <summary>
		/// Creates an empty ByteBuffer
		/// </summary>
		public ByteBuffer()
		{			
			// Header bytes use the shared header encoding unless an encoding is passed in.
			encoding = GlobalConstants.HttpHeaderContentEncoding;
			buf = null;
			offset = -1;
			len = 0;
			str = null;
			stream = null;
		}

		/// <summary>
		/// Create a Byte Buffer based on a string.
		/// 
		/// @param data the String to use for this semi-immutable ByteBuffer
		/// </summary>
		public ByteBuffer(string data)
		{
			encoding = GlobalConstants.HttpHeaderContentEncoding;
			if (data != null)
			{
				// With null data the buffer stays empty; offset keeps its default of 0, unlike the
				// -1 set by the other empty constructors.
				this.buf = encoding.GetBytes(data);
				this.offset = 0;
				this.len = buf.Length;
			}
			this.str = null;
			this.stream = null;
		}

		/// <summary>
		/// Create a Byte Buffer based on a string.
		/// </summary>
		/// <param name="data">data the String to use for this semi-immutable ByteBuffer</param>
		/// <param name="encoding">byte encoding for the supplied String data</param>
		/// <exception cref="ArgumentNullException">When encoding is null</exception>
		public ByteBuffer(string data, Encoding encoding)
		{
			if (null == encoding) {
				throw new ArgumentNullException("encoding");
			}
			this.encoding = encoding;
			if (data != null)
			{
				this.buf = encoding.GetBytes(data);
				this.offset = 0;
				this.len = buf.Length;
			}
			this.str = null;
			this.stream = null;
		}

		/// <summary>
		/// Create a ByteBuffer based on particular encoding.
		/// </summary>
		public ByteBuffer(Encoding encoding)
		{
			buf = null;
			offset = -1;
			len = 0;
			str = null;
			stream = null;
			if (null == encoding) 
			{
				throw new ArgumentNullException("encoding");
			}
			this.encoding = encoding;
		}

		/// <summary>
		/// Create a Byte Buffer from a byte array.
		/// 
		/// @param buf a byte array to use as the data for this ByteBuffer.
		/// @param offset the offset into buf to start this ByteBuffer from.
		/// @param len the length of data from in the buf to include in this ByteBuffer
		/// </summary>
		public ByteBuffer(byte[] buf, int offset, int len)
		{
			encoding = GlobalConstants.HttpHeaderContentEncoding;
			// The array is held by reference, not copied, so later changes to it show through this
			// buffer, though a string already decoded stays cached.
			this.buf = buf;
			this.offset = offset;
			this.len = len;

			str = null;

			stream = null;

		}

		/// <summary>
		/// Create a Byte Buffer from a byte array.
		/// 
		/// @param buf a byte array to use as the data for this ByteBuffer.
		/// @param offset the offset into buf to start this ByteBuffer from.
		/// @param len the length of data from in the buf to include in this ByteBuffer
		/// </summary>
		public ByteBuffer(byte[] buf, int offset, int len, Encoding encoding)
		{
			this.buf = buf;
			this.offset = offset;
			this.len = len;

			str = null;

			stream = null;
			if (null == encoding) 
			{
				throw new ArgumentNullException("encoding");
			}
			this.encoding = encoding;
		}

		#region Various methods

		/// <summary>
		/// Dohvati/postavi kodnu stranicu.
		/// </summary>
		public Encoding Encoding 
		{
			get {
				return encoding;
			}

			set 
			{
				// This checks the current field rather than the value, so a null value is stored
				// without an exception.
				if (null == encoding) 
				{
					throw new ArgumentNullException("encoding");
				}
				encoding = value;
				// The stream cache is kept, since the raw bytes do not depend on the encoding.
				this.str = null;
			}
		}

		/// <summary>
		/// Metoda postavlja buffer na nove vrednosti.
		/// 
		/// Ova metoda se može koristiti kad god se podaci očitavaju iz ne "u bloku" nivou, pogotovo ako su kraće sekvence u određenom toku
		/// podataka. Pozivajući metodu, uz pozivanje veće vrijednosti buffer-a možete izbjeći potrebu mnogobrojnih operacija ispisivanja
		/// mnogobrojnih buffer-a.
		/// 
		/// @param buf a byte array to use as the data for this ByteBuffer.
		/// @param offset the offset into buf to start this ByteBuffer from.
		/// @param len the length of data from in the buf to include in this ByteBuffer
		/// </summary>
		public void SetData(byte[] buf, int offset, int len) 
		{
			this.buf = buf;
			this.offset = offset;
			this.len = len;

			this.str = null;

			this.stream = null;
		}

		/// <summary>
		/// Dohvati sadržaj bufera kao string.
		/// 
		/// @return ByteBuffer cast as a String
		/// </summary>
		/// <returns></returns>
		public String GetString()
		{
			if (null == buf) 
			{
				// A buffer with no data gives null, not an empty string.
				return null;
			}

			if (null == str)
			{
				if (null == encoding) 
				{
					throw new NullReferenceException("Encoding not specified!");
				}

				str = this.encoding.GetString(buf, offset, len);
			}
			return str;
		}

		/// <summary>
		/// Dohvati sadržaj bufera kao stream.
		/// 
		/// @return ByteBuffer represented as a Stream.
		/// </summary>
		public Stream GetStream()
		{
			if (null == buf) 
			{
				return null;
			}

			if (stream == null)
			{
				// The stream is read-only over the shared bytes, and the same instance is returned
				// each time, so its position carries over between callers.
				stream = new MemoryStream(buf, offset, len, false);
			}

			return stream;
		}

		#endregion

		#region Overrided methods

		/// <summary>
		/// Redefinicija metode ToString
		/// 
		/// Hint: <code>GetString()</code>
		/// </summary>
		public override string ToString()
		{
			return GetString();
		}

		/// <summary>
		/// Ovu metodu je potrebno redefinisati da bimo omogućili uporedivanje sadržaja objekata.
		/// </summary>
		/// <param name="obj">Objekt za uporedivanje.</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			ByteBuffer o = obj as ByteBuffer;
			
			if (null == o) 
			{
				// Ako parametar metode 'obj' nije ispravnog tipa onda objekti nisu jednaki i vraćamo false.
				return false;
			}

			if (len != o.len) 
			{
				// Ako je sadržaj svakog od objekata drugačije dužine onda objekti nisu jednaki i vraćamo false.
				return false;
			}

			// Buffers of equal length where either one has no data count as equal; for example,
			// two empty buffers are equal.
			if (null == buf || null == o.buf)
			{
				// Ako jedan od bafera ne sadrži ništa, objekti iste dužine smatraju se jednakima.
				return true;
			}

			// Porede se jedan po jedan bajt u bufferu ukoliko je sadržaj iste dužine.
			for (int i = 0; i < len; ++i) 
			{
				if (buf[offset + i] != o.buf[o.offset + i]) 
				{
					// Sadržaj se razlikuje tako da za objekte kažemo da nisu jednaki i vraćamo false.
					return false;
				}
			}

			// Sadržaj je jednak tako da za objekte kažemo da su jednaki i vraćamo true.
			return true;
		}

		public override int GetHashCode()
		{
			// Length plus the sum of the bytes: {1,2} gives 2+1+2 = 5. The result does not depend
			// on byte order, and equal buffers always get equal hashes.
			int hash = len; // Signalizira promjene u dužini duplcih modela 
			if (buf != null)
			{
				for (int j = 0; j < len; j++) 
				{
					hash += buf[offset + j];
				}
			}
			return hash;
		}

		#endregion
	}
}
