/*
 * Declares the GDI functions and constants the library calls through P/Invoke, and uses them in
 * one helper that converts a bitmap to the screen's colour depth. The helper reads the source
 * bitmap's DIB section and creates a new DIB section with the screen's bits per pixel. It then
 * copies the pixels across and frees the source, so the caller gives up the old handle and owns
 * the returned one.
 */
using System;
using System.Runtime.InteropServices;


namespace LANSANIA.MMC.Library {
	/// <summary>
	/// This class is for shared use of the Win API calls in C#
	/// </summary>
	[ ComVisible (false) ]
	[ System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke", Justification = "P/Invoke declarations should be audited for correct use of SetLastError")]
	internal class WinApiHelper {


		#region DLL-Import declarations

		[DllImport ("gdi32.dll")]
		internal static extern int DeleteObject (IntPtr hObject);
		[DllImport ("gdi32.dll")]
		internal static extern IntPtr CreateCompatibleDC (IntPtr hdc);
		[DllImport ("gdi32.dll")]
		internal static extern uint DeleteDC (IntPtr hdc);
		
		[DllImport ("gdi32.dll")]
		internal static extern int GetObject (IntPtr hgdiobj, int cbBuffer, ref DIBSECTION lpvObject);
		
		[DllImport ("gdi32.dll")]
		internal static extern int SetDIBits (IntPtr hdc, IntPtr hbmp, uint uStartScan, int uScanLines, IntPtr lpvBits, ref BITMAPINFO lpbmi, uint fuColorUse);
		[DllImport ("gdi32.dll")]
		internal static extern IntPtr CreateDIBSection (IntPtr hdc, ref BITMAPINFO pbmi, uint iUsage, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);
		
		[DllImport ("gdi32.dll")]
		internal static extern int GetDeviceCaps (IntPtr hdc, int nIndex);
		#endregion


		#region Constants from Win API
		internal const int DIB_RGB_COLORS = 0x0;

		internal const int BI_RGB = 0;

		internal const int BITSPIXEL = 12;
		#endregion



		internal static IntPtr TranslateBitmapToBeCompatibleWithScreen (IntPtr hBitmap) {
			IntPtr hNewBitmap = IntPtr.Zero;
            
            #region convert image
            //----------------------------------------------

            IntPtr srcDC = CreateCompatibleDC (IntPtr.Zero);
            DIBSECTION dBmp = new DIBSECTION ();
            // GetObject fills dsBmih and dsBm.bmBits only when hBitmap is a DIB section, which
            // makes that a precondition here.
            GetObject (hBitmap, Marshal.SizeOf (typeof (DIBSECTION)), ref dBmp);


            BITMAPINFO bmpInfo = new BITMAPINFO ();
            bmpInfo.bmiHeader = dBmp.dsBmih;

            int origBitCount = bmpInfo.bmiHeader.biBitCount;


            // BITSPIXEL is the GetDeviceCaps index for bits per pixel, so the new bitmap takes the
            // screen's depth, for example 32 for an 8-bit source.
            bmpInfo.bmiHeader.biBitCount = (ushort) GetDeviceCaps (srcDC, BITSPIXEL); // Hack, because we realy need the colors to work!


            IntPtr bmBits;
            hNewBitmap = CreateDIBSection (srcDC, ref bmpInfo, (uint) BI_RGB, out bmBits, IntPtr.Zero, 0);

            // The original depth is restored so that SetDIBits reads the source bits in their own
            // format and GDI converts all biHeight scan lines into the new bitmap.
            bmpInfo.bmiHeader.biBitCount = (ushort) origBitCount;
            SetDIBits (srcDC, hNewBitmap, 0, bmpInfo.bmiHeader.biHeight, dBmp.dsBm.bmBits, ref bmpInfo, (uint) DIB_RGB_COLORS);


            DeleteObject (hBitmap);
            DeleteDC (srcDC);

            //----------------------------------------------
			#endregion

			return hNewBitmap;
		}
	}
}
