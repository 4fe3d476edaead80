/*
 * Reads HTTP/1.x requests from one socket into a single fixed-size byte array and parses them in
 * place. For each request on the connection, HasAnotherRequest, ReadRequestLine, ReadHeaders and
 * ReadMessageBody must run in that order, because each picks up at pos where the previous one
 * stopped. pos marks the next unread byte and bytesInBuffer the end of the received bytes. Every
 * parse step calls EnsureByteAvailable before touching headerBuffer[pos], and that calls Fill to
 * pull more bytes from the socket. The path, query and header values are handed to the request as
 * offsets into headerBuffer.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace LANSANIA.Web.WebServer.Server.Connector
{
	public class InternalInputBuffer
	{

		//----------------------------------------------------------
		// Member

		Socket socket;

		/// <summary>
		/// Holds the request line, the headers and any chunk-size lines, so its length caps their
		/// total size; Fill throws once it is full.
		/// </summary>
		byte[] headerBuffer;
		/// <summary>
		/// pos is the index of the next byte to parse, and bytesInBuffer is the count of valid
		/// bytes from index 0. The bytes between the two have been received but not yet read.
		/// </summary>
		int pos; 
		int bytesInBuffer; 
		/// <summary>
		/// Upper bound on the body size in bytes, checked against Content-Length and against the
		/// running total of chunks.
		/// </summary>
		int maxEntitySize;
		/// <summary>
		/// Start of the chunked body being read, else -1. Fill reuses the space from here once the
		/// body bytes in it are used up; the request line and headers before it stay.
		/// </summary>
		int bodyStart;

		//----------------------------------------------------------
		// Construction

		public InternalInputBuffer(Socket socket)
			: this(socket, 8192, 268435456)
		{
		}

		/// <summary>
		/// The one-argument constructor passes 8192 bytes for headers and 268435456 (256 MiB) for
		/// bodies.
		/// </summary>
		public InternalInputBuffer(Socket socket, int maxHttpHeaderSize, int maxEntitySize)
		{
			
			this.socket = socket;

			this.headerBuffer = new byte[maxHttpHeaderSize];
			this.pos          = 0;
			this.bytesInBuffer  = 0;

			this.maxEntitySize = maxEntitySize;
			this.bodyStart = -1;

		}

		//----------------------------------------------------------
		// Public Method

		public bool HasAnotherRequest()
		{
			// Recycle runs first, freeing the buffer except for bytes already received of a
			// pipelined next request. If none remain, a single Fill decides. It returns false when
			// the peer has closed or the receive failed with one of the codes SocketReceive maps
			// to 0.
			Recycle();
			bool result = (this.bytesInBuffer > 0) || Fill();
			return result;
		}

		public void ReadRequestLine(InternalHttpRequest request)
		{
			ParseRequestLine(request);
		}

		public void ReadHeaders(InternalHttpRequest request)
		{
			while (ReadHeader(request))
			{
				// repeated until empty line
			}
		}

		public void ReadMessageBody(InternalHttpRequest request)
		{
			if (request.IsChunked())
			{
				// entity that is transformed with "Transfer-Encoding: chunked"
				ReadBodyChunked(request);
			}
			else
			{
				// normal entity
				ReadBodyNormal(request);
			}
		}

		//----------------------------------------------------------
		// Private Method

		/// <summary>
		/// Parse Request-Line in Start-Line 
		/// </summary>
		/// <remarks>
		/// "Start-Line" = "Request-Line"
		/// "Request-Line"   = Method SP Request-URI SP HTTP-Version CRLF
		/// </remarks>
		/// <param name="request"></param>
		private void ParseRequestLine(InternalHttpRequest request)
		{
			byte chr;
			System.Text.StringBuilder strb;
			char c;
			int pathStart, queryStart, pathEnd, major, minor;

			// ignore prefixed CRLF
			do
			{
				// Leading empty lines are skipped, which also consumes the CR LF left after a
				// chunked body's final zero-size chunk.
				EnsureByteAvailable();
				chr = headerBuffer[pos++];
			} while (chr == '\r' || chr == '\n');

			// SP
			strb = new System.Text.StringBuilder();
			while (chr != ' ' && chr != '\r' && chr != '\n')
			{
				c = (char)chr;
				strb.Append(c);

				EnsureByteAvailable();
				chr = headerBuffer[pos++];
			}
			// The method is every byte up to the first SP, cast one byte to one char.
			request.SetMethod(strb.ToString());

			// A CR or LF before any SP means there is no Request-URI.
			if (chr != ' ')
			{
				throw new BadRequestException();
			}

			EnsureByteAvailable();
			chr = headerBuffer[pos++];



			// pos already points past chr, so pos - 1 is the index of the URI's first byte.
			pathStart  = pos - 1;
			queryStart = -1;

			while (chr != ' ' && chr != '\r' && chr != '\n')
			{
				// Only the first '?' splits the path from the query; any later ones stay in the
				// query.
				if (chr == '?' && queryStart == -1)
				{
					queryStart = pos - 1;
				}

				EnsureByteAvailable();
				chr = headerBuffer[pos++];
			}
			pathEnd = pos - 1;

			// For "GET /a?b=1 HTTP/1.1", pathStart is at '/', queryStart at '?' and pathEnd at the
			// SP. That gives path "/a" (length 2) and query "b=1" (length 3).
			if (queryStart == -1)
			{
				request.SetPath(headerBuffer, pathStart, pathEnd - pathStart);
			}
			else
			{
				request.SetPath(headerBuffer, pathStart, queryStart - pathStart);
				request.SetQuery(headerBuffer, queryStart + 1, pathEnd - queryStart - 1);
			}

			// HTTP-Version (optional)
			if (chr == ' ')
			{
				// HTTP
				EnsureByteAvailable();
				// Reached only when an SP follows the URI. A line that ends right after the URI
				// skips this block and never calls SetVersion.
				chr = headerBuffer[pos++];
				if (chr != 'H') throw new BadRequestException();
				EnsureByteAvailable();
				chr = headerBuffer[pos++];
				if (chr != 'T') throw new BadRequestException();
				EnsureByteAvailable();
				chr = headerBuffer[pos++];
				if (chr != 'T') throw new BadRequestException();
				EnsureByteAvailable();
				chr = headerBuffer[pos++];
				if (chr != 'P') throw new BadRequestException();
				EnsureByteAvailable();
				chr = headerBuffer[pos++];
				if (chr != '/') throw new BadRequestException();

				// major number
				major = 0;
				minor = 0;

				EnsureByteAvailable();
				chr = headerBuffer[pos++];
				if (chr < '0' || chr > '9') throw new BadRequestException();
				while (chr >= '0' && chr <= '9')
				{
					// Digits accumulate in decimal: "HTTP/1.1" gives major 1 and minor 1, and
					// "HTTP/10.2" gives 10 and 2.
					major = (10 * major) + (chr - '0');

					EnsureByteAvailable();
					chr = headerBuffer[pos++];
				}
				if (chr != '.') throw new BadRequestException();

				// minor number
				EnsureByteAvailable();
				chr = headerBuffer[pos++];
				if (chr < '0' || chr > '9') throw new BadRequestException();
				while (chr >= '0' && chr <= '9')
				{
					minor = (10 * minor) + (chr - '0');

					EnsureByteAvailable();
					chr = headerBuffer[pos++];
				}

				// store version
				request.SetVersion(major, minor);
			}


			// CR LF or LF
			if (chr == '\r' || chr == '\n')
			{
				// CR LF or LF

				// LF
				if (chr == '\r')
				{
					EnsureByteAvailable();
					chr = headerBuffer[pos++];
				}

				// Both CR LF and a bare LF end the line. A CR followed by anything else, or any
				// other byte after the version, falls through to the BadRequestException.
				if (chr == '\n')
				{
					return;
				}

			}

			throw new BadRequestException();

		}



		/// <summary>
		/// Parses one header line, or the empty line that ends the block, and returns false for the
		/// latter. Unlike the request-line parser, it peeks at headerBuffer[pos] and advances pos
		/// only after the switch, so the four indexes point at the bytes themselves.
		/// </summary>
		private bool ReadHeader(InternalHttpRequest request)
		{
			ParseHeaderState state = ParseHeaderState.StartOfLine;

			int fieldNameStart      = -1;
			int fieldNameEnd         = -1; 
			int fieldContentStart    = -1; 
			int fieldContentEnd      = -1;

			while (state != ParseHeaderState.EmptyLine &&
				state != ParseHeaderState.EOL)
			{
				EnsureByteAvailable();
				byte chr = this.headerBuffer[pos];

				// Parse Header Field
				/*
					 * message-header = field-name ":" [ field-value ]
					 * field-name     = token
					 * field-value    = *( field-content | LWS )
					 * field-content  = <the OCTETs making up the field-value
					 *                  and consisting of either *TEXT or combinations
					 *                  of token, separators, and quoted-string>
					 * LWS            = [CRLF] 1*( SP | HT ) ;
					 */
				switch (state)
				{
					case ParseHeaderState.StartOfLine:
						if (HttpCharacterClasses.IsCR(chr))
						{
							state = ParseHeaderState.EmptyLineCR;
						}
						else if (HttpCharacterClasses.IsToken(chr))
						{
							state = ParseHeaderState.FieldName;
							// A line that starts with SP or HT is rejected here, because folded
							// lines are picked up by the lookahead after each line end.
							fieldNameStart = pos;
						}
						else if (HttpCharacterClasses.IsLF(chr))
						{
							state = ParseHeaderState.EmptyLine;
						}
						else
						{
							throw new BadRequestException();
						}
						break;

					case ParseHeaderState.EmptyLineCR:
						if (HttpCharacterClasses.IsLF(chr))
						{
							state = ParseHeaderState.EmptyLine;
						}
						else
						{
							throw new BadRequestException();
						}
						break;

					case ParseHeaderState.EmptyLine:
						throw new BadRequestException();

					case ParseHeaderState.FieldName:
						if (chr == ':')
						{
							// pos is at ':', so pos - 1 is the last byte of the name. A space
							// before the colon is not a token byte and fails the request.
							fieldNameEnd = pos - 1;
							state = ParseHeaderState.FieldNameComplete;
						}
						else if (!HttpCharacterClasses.IsToken(chr))
						{
							throw new BadRequestException();
						}
						break;

					case ParseHeaderState.FieldNameComplete:
						if (HttpCharacterClasses.IsWS(chr))
						{
							state = ParseHeaderState.SkipWS;
						}
						else if (HttpCharacterClasses.IsText(chr))
						{
							fieldContentStart = pos;
							state = ParseHeaderState.FieldContent;
						}
						else if (HttpCharacterClasses.IsCR(chr))
						{
							state = ParseHeaderState.CR;
						}
						else if (HttpCharacterClasses.IsLF(chr))
						{
							state = ParseHeaderState.EOL;
						}
						else
						{
							throw new BadRequestException();
						}
						break;

					case ParseHeaderState.SkipWS:
						if (!HttpCharacterClasses.IsWS(chr))
						{
							if (HttpCharacterClasses.IsText(chr))
							{
								fieldContentStart = pos;
								state = ParseHeaderState.FieldContent;
							}
							else if (HttpCharacterClasses.IsCR(chr))
							{
								state = ParseHeaderState.CR;
							}
							else if (HttpCharacterClasses.IsLF(chr))
							{
								state = ParseHeaderState.EOL;
							}
							else
							{
								throw new BadRequestException();
							}
						}
						break;

					case ParseHeaderState.FieldContent:
						if (HttpCharacterClasses.IsWS(chr))
						{
							// The end is set at the first whitespace after content, and
							// FieldContent moves it again if text follows. So trailing whitespace
							// is left out while inner whitespace stays: "a b  " CR LF gives the
							// content "a b".
							fieldContentEnd = pos - 1;
							state = ParseHeaderState.FieldContentEmbeddedWS;
						}
						else if (!HttpCharacterClasses.IsText(chr))
						{
							if (HttpCharacterClasses.IsCR(chr))
							{
								fieldContentEnd = pos - 1;
								state = ParseHeaderState.CR;
							}
							else if (HttpCharacterClasses.IsLF(chr))
							{
								fieldContentEnd = pos - 1;
								state = ParseHeaderState.EOL;
							}
							else
							{
								throw new BadRequestException();
							}
						}
						break;

					case ParseHeaderState.FieldContentEmbeddedWS:
						if (!HttpCharacterClasses.IsWS(chr))
						{
							if (HttpCharacterClasses.IsText(chr))
							{
								state = ParseHeaderState.FieldContent;
							}
							else if (HttpCharacterClasses.IsCR(chr))
							{
								state = ParseHeaderState.CR;
							}
							else if(HttpCharacterClasses.IsLF(chr))
							{
								state = ParseHeaderState.EOL;
							}
							else
							{
								throw new BadRequestException();
							}
						}
						break;

					case ParseHeaderState.CR:
						if (HttpCharacterClasses.IsLF(chr))
						{
							state = ParseHeaderState.EOL;
						}
						else
						{
							throw new BadRequestException();
						}
						break;

					case ParseHeaderState.EOL:
						throw new BadRequestException();
				}

				pos = pos + 1;

				// After a line ends, the first byte of the next line is peeked. SP or HT means a
				// folded continuation, so parsing resumes in the same field and the stored slice
				// spans the CR LF and the indentation: for "X: a" CR LF " b" CR LF it runs from
				// 'a' to 'b'. This also means a header line is only finished once the next line's
				// first byte has arrived.
				if (state == ParseHeaderState.EOL)
				{
					EnsureByteAvailable();
					chr = this.headerBuffer[pos];
					if (HttpCharacterClasses.IsWS(chr))
					{
						if (fieldContentStart != -1)
						{
							state = ParseHeaderState.FieldContentEmbeddedWS;
						}
						else
						{
							state = ParseHeaderState.SkipWS;
						}
					}
				}
			}

			if (state == ParseHeaderState.EOL)
			{
				string fieldName =
					GlobalConstants.HttpHeaderNameEncoding.GetString(
						this.headerBuffer,
						fieldNameStart,
						(fieldNameEnd - fieldNameStart + 1));

				int fieldContentLength = 0;
				// A field with an empty value gets a zero-length slice at offset 0.
				if (fieldContentStart == -1)
				{
					fieldContentStart = 0;
				}
				else
				{
					fieldContentLength = fieldContentEnd - fieldContentStart + 1;
				}

				ByteBuffer byteBuffer = 
					new ByteBuffer(
					this.headerBuffer,
					fieldContentStart,
					fieldContentLength);

				try
				{
					request.AddHeader(fieldName, byteBuffer);
				}
				catch (ArgumentException)
				{
					throw new BadRequestException();
				}
			}

			return (state == ParseHeaderState.EOL);
		}

		private void ReadBodyChunked(InternalHttpRequest request)
		{
			int length = 0;
			int chunkLength;
			byte[] chunkBody;
			int read;
			byte[] bytes;

			using (MemoryStream memoryStream = new MemoryStream())
			{
				// Set before the first size line, so size lines and the CR LF after each chunk
				// also count as reusable body space in Fill.
				this.bodyStart = this.pos;

				chunkLength = ReadChunkLength();
				// A zero size ends the loop. Anything after that size line, such as the final CR
				// LF, is not consumed here.
				while (chunkLength > 0)
				{
					// Written as a subtraction so the check cannot overflow: with maxEntitySize
					// 100 and 90 bytes already read, a 20-byte chunk fails because 20 > 10.
					if (chunkLength > this.maxEntitySize - length)
					{
						throw new RequestEntityTooLargeException();
					}

					chunkBody = new byte[chunkLength];

					// A short read means the peer closed or timed out in the middle of a chunk.
					// The CRLF that ends each chunk's data is consumed below, before the following
					// ReadChunkLength.
					read = ReadBodyBytes(chunkBody, 0, chunkLength);
					if (read != chunkLength)
					{
						throw new BadRequestException();
					}

					EnsureByteAvailable();
					byte chr = this.headerBuffer[pos++];
					if (chr == '\r')
					{
						EnsureByteAvailable();
						chr = this.headerBuffer[pos++];
					}
					if (chr != '\n')
					{
						throw new BadRequestException();
					}

					memoryStream.Write(chunkBody, 0, chunkLength);
					length = length + chunkLength;

					chunkLength = ReadChunkLength();
				}

				bytes = memoryStream.ToArray();
				this.bodyStart = -1;
			}

			request.SetMessageBody(bytes, 0, length);
		}

		private int ReadChunkLength()
		{
			int result = 0;

			EnsureByteAvailable();
			byte chr = this.headerBuffer[pos++];
			// A size line must start with a hex digit; an empty line or any other byte falls
			// through to the BadRequestException at the end.
			if (HttpCharacterClasses.IsHex(chr))
			{
				int oneHex;
				do
				{
					// IsHex has already admitted the byte. So a byte at or above 'a' is a-f, one
					// at or above 'A' is A-F, and the rest are 0-9.
					if (chr >= 'a')
					{
						oneHex = (chr - 'a') + 10;
					}
					else if (chr >= 'A')
					{
						oneHex = (chr - 'A') + 10;
					}
					else
					{
						oneHex = chr - '0';
					}

					// Rejects the digit if result * 16 + oneHex would pass int.MaxValue. "1A"
					// gives 1, then 1 * 16 + 10 = 26.
					if (result > (int.MaxValue - oneHex) / 16)
					{
						throw new RequestEntityTooLargeException();
					}

					result = (result * 16) + oneHex;

					EnsureByteAvailable();
					chr = this.headerBuffer[pos++];
				} while (HttpCharacterClasses.IsHex(chr));

				if (chr == ';')
				{
					// chunk extensions are not supported
					throw new UnimplementedException();
				}

				if (chr == '\r' || chr == '\n')
				{
					// CR LF or LF

					// LF
					if (chr == '\r')
					{
						EnsureByteAvailable();
						chr = this.headerBuffer[pos++];
					}

					if (chr == '\n')
					{
						return result;
					}
				}
			}

			throw new BadRequestException();
		}

		private void ReadBodyNormal(InternalHttpRequest request)
		{
			int length;
			byte[] bytes;
			int read;

			length = request.GetContentLength();
			if (length == -1)
			{
				throw new BadRequestException();
			}

			// The size is checked before the array is allocated, so an oversized Content-Length
			// never allocates.
			if (length > maxEntitySize)
			{
				throw new RequestEntityTooLargeException();
			}

			// A length of 0 passes through: ReadBodyBytes copies nothing, makes no socket call and
			// returns 0, and an empty body is set.
			bytes = new byte[length];

			read = ReadBodyBytes(bytes, 0, length);
			if (read != length)
			{
				throw new BadRequestException();
			}

			request.SetMessageBody(bytes, 0, length);
		}

		/// <summary>
		/// Copies the bytes already buffered after pos first, then receives the rest straight into
		/// the caller's array, so later body bytes never pass through headerBuffer. It returns
		/// fewer than len bytes only after a receive yields 0, and both callers then throw
		/// BadRequestException.
		/// </summary>
		private int ReadBodyBytes(byte[] buffer, int offset, int len)
		{
			int read = 0;

			int inBuffer = this.bytesInBuffer - this.pos;

			if (inBuffer > 0)
			{
				int inc = Math.Min(inBuffer, len);
				Array.Copy(
					this.headerBuffer,
					this.pos,
					buffer,
					offset,
					inc);

				this.pos = this.pos + inc;
				offset   = offset + inc;
				len      = len - inc;
				read     = read + inc;
			}

			while (len > 0)
			{
				int available = this.SocketReceive(buffer, offset, len);

				if (available <= 0)
				{
					break;
				}
				else
				{
					offset = offset + available;
					len    = len - available;
					read   = read + available;
				}

			}

			return read;
		}

		/// <summary>Buffer内のバイト列を保証する。使い切ったら、ソケットから読み込む。</summary>
		private void EnsureByteAvailable()
		{
			// Fill also throws BadRequestException when the buffer is full. So to callers, a
			// truncated request and an oversized header block raise the same exception.
			if ((this.pos >= this.bytesInBuffer) && !Fill())
			{
				throw new BadRequestException();
			}
		}

		/// <summary>ソケットから読み込む</summary>
		private bool Fill()
		{
			// While a chunked body is read, its used-up bytes are dropped. Otherwise the buffer is
			// never compacted here: once a request's headers fill all maxHttpHeaderSize bytes,
			// further reads throw instead of growing the buffer.
			if (this.bodyStart != -1 && this.pos >= this.bytesInBuffer)
			{
				// Rewinds only once every buffered byte is used. With bodyStart 300 and pos and
				// bytesInBuffer both 1000, both drop to 300 and the next receive writes from index
				// 300.
				this.pos = this.bytesInBuffer = this.bodyStart;
			}
			int available = this.headerBuffer.Length - this.bytesInBuffer;

			if (available == 0)
			{
				throw new BadRequestException();
			}

			int read = this.SocketReceive(this.headerBuffer, this.bytesInBuffer, available);

			if (read > 0)
			{
				this.bytesInBuffer = this.bytesInBuffer + read;
			}

			return read > 0;
		}

		private void Recycle()
		{
			// With bytesInBuffer 100 and pos 60, the 40 unread bytes move to indexes 0-39, pos
			// becomes 0 and bytesInBuffer becomes 40.
			int left = this.bytesInBuffer - this.pos;

			if (left > 0)
			{
				Array.Copy(
					this.headerBuffer,
					this.pos,
					this.headerBuffer,
					0,
					left);
			}

			this.pos = 0;
			this.bytesInBuffer = left;
		}

		private int SocketReceive(byte[] buffer, int offset, int len)
		{
			try
			{
				int received = 0;
				// A socket that is no longer connected reads as end of stream.
				if (this.socket.Connected)
				{
					received = this.socket.Receive(buffer, offset, len, SocketFlags.None);
				}
				return received;
			}
			catch (SocketException e)
			{
				// Aborted, reset and timed-out connections also read as 0 bytes, so callers treat
				// them like the peer closing. Every other socket error propagates.
				switch (e.ErrorCode)
				{
					case 10053: //WSAECONNABORTED
					case 10054: //WSAECONNRESET
					case 10060: //WSAETIMEDOUT
						return 0;
				}
				throw;
			}
			catch (ObjectDisposedException)
			{
				throw;
			}
		}

		//----------------------------------------------------------
		// Nested Types

		enum ParseHeaderState
		{
			StartOfLine,
			EmptyLineCR,
			EmptyLine,

			FieldName,
			FieldNameComplete,

			SkipWS,

			FieldContent,
			FieldContentEmbeddedWS,

			CR,
			/// <summary>
			/// A full line has been read; ReadHeader leaves its loop unless the lookahead turns
			/// this state back into a folded continuation.
			/// </summary>
			EOL
		}

	}

}
