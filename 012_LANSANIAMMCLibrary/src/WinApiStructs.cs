/*
 * Managed layouts of the gdi32 bitmap structures, laid out sequentially so the fields marshal in
 * native order. DIBSECTION embeds BITMAP and BITMAPINFOHEADER by value, so its size follows
 * theirs.
 */
using System;
using System.Runtime.InteropServices;

namespace LANSANIA.MMC.Library
{
	// The GDI structures WinApiHelper passes to gdi32.

	[StructLayout(LayoutKind.Sequential)]
	internal struct BITMAP
	{
		public int bmType;
		public int bmWidth;
		public int bmHeight;
		public int bmWidthBytes;
		public ushort bmPlanes;
		public ushort bmBitsPixel;
		public IntPtr bmBits;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct BITMAPINFOHEADER
	{
		public uint biSize;
		public int biWidth;
		public int biHeight;
		public ushort biPlanes;
		public ushort biBitCount;
		public uint biCompression;
		public uint biSizeImage;
		public int biXPelsPerMeter;
		public int biYPelsPerMeter;
		public uint biClrUsed;
		public uint biClrImportant;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct BITMAPINFO
	{
		public BITMAPINFOHEADER bmiHeader;
		/// <summary>
		/// A single uint takes the place of the colour table, so only its first entry has room.
		/// </summary>
		public uint bmiColors;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct DIBSECTION
	{
		public BITMAP dsBm;
		public BITMAPINFOHEADER dsBmih;
		public uint dsBitfields0;
		public uint dsBitfields1;
		public uint dsBitfields2;
		public IntPtr dshSection;
		public uint dsOffset;
	}
}
