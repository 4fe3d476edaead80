namespace LANSANIA.Web.WebServer.Server.Connector
{
	/// <summary>
	/// This class is used to categorize extended-ascii characters
	/// into character classes that are defined in RFC 2616.
	///
	/// <pre>
	/// Table of supported Character-Classes
	///
	/// class		decimal	hex
	/// ctlChar		0-31, 127	0x00-0x1F, 0x7F
	/// tokenChar	0-127 except ctl and separators
	/// textChar	0-255 except ctl, but including SP and tab
	/// digitChar	48-57	0x30-0x39
	/// hexChar		0x30-0x39, 0x41-0x46, 0x61-0x66
	/// </pre>
	/// </summary>
	public sealed class HttpCharacterClasses
	{
		/// <summary>
		/// Classes are built in dependency order: separators and control characters first, because
		/// token and text classes are derived from them.
		/// </summary>
		static HttpCharacterClasses()
		{
			separator[40] = true; // LPAREN '('
			separator[41] = true; // RPAREN ')'
			separator[60] = true; // LT     '<'
			separator[62] = true; // GT     '>'
			separator[64] = true; // AT     '@'
			separator[44] = true; // COMMA  ','
			separator[59] = true; // SEMI   ';'
			separator[58] = true; // COLON  ':'
			separator[92] = true; // BSLASH '\'
			separator[34] = true; // QUOT   '"'
			separator[47] = true; // SLASH  '/'
			separator[91] = true; // LBRK   '['
			separator[93] = true; // RBRK   ']'
			separator[63] = true; // QMARK  '?'
			separator[61] = true; // DEQU   '='
			separator[123] = true; // LBRC   '{'
			separator[125] = true; // RBRC   '}'
			separator[32] = true; // SP
			separator[9] = true; // tab

			// Control characters: 0 to 31 and 127.
			for (byte ctl = 0; ctl < 32; ctl++)
			{
				ctlChar[ctl] = true;
			}
			ctlChar[127] = true;

			// Token characters are 7-bit characters that are neither controls nor separators, so
			// bytes 128 to 255 are never tokens.
			for (byte token = 0; token < 128; token++)
			{
				if (!IsCtl(token) && !IsSeparator(token))
				{
					tokenChar[token] = true;
				}
			}

			// An int loop is used because a byte counter could never exceed 255 and the loop would
			// not end. Text is every non-control byte plus tab; space is already not a control
			// character.
			for (int text = 0; text <= 255; text++)
			{
				byte txt = (byte) text;
				if (!IsCtl(txt) || IsWS(txt))
				{
					textChar[txt] = true;
				}
			}

			for (byte digit = 0x30; digit <= 0x39; digit++) // CHAR('0') CHAR('9')
			{
				digitChar[digit] = true;
				hexChar[digit] = true;
			}

			for (byte upper = 0x41; upper <= 0x46; upper++) // CHAR('A') CHAR('F')
			{
				hexChar[upper] = true;
			}

			for (byte lower = 0x61; lower <= 0x66; lower++) // CHAR('a') CHAR('f')
			{
				hexChar[lower] = true;
			}
		}

		private HttpCharacterClasses() {}

		// Private array variables
		private static bool[] separator = new bool[256];
		/// <summary>
		/// Every table has 256 entries, so any byte value indexes it without a range check.
		/// </summary>
		private static bool[] tokenChar = new bool[256];
		private static bool[] textChar = new bool[256];
		private static bool[] ctlChar = new bool[256];
		private static bool[] digitChar = new bool[256];
		private static bool[] hexChar = new bool[256];

		public static bool IsCtl(byte code)
		{
			return ctlChar[code];
		}

		public static bool IsSeparator(byte code)
		{
			return separator[code];
		}

		public static bool IsToken(byte code)
		{
			return tokenChar[code];
		}

		public static bool IsText(byte code)
		{
			return textChar[code];
		}

		public static bool IsWS(byte code)
		{
			return code == ' ' || code == '\t';
		}

		public static bool IsCR(byte code)
		{
			return code == '\r';
		}

		public static bool IsLF(byte code)
		{
			return code == '\n';
		}
		
		public static bool IsDigit(byte code)
		{
			return digitChar[code];
		}

		public static bool IsHex(byte code)
		{
			return hexChar[code];
		}
	}
}
