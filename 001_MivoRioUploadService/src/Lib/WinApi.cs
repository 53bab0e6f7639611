/*
 * Declares user32's FlashWindowEx and its FLASHWINFO argument, used to flash a window's taskbar
 * button.
 */
namespace MivoRio.UploadService.Lib
{
    using System;
    using System.Runtime.InteropServices;

    static class WinApi
    {
        /// <summary>
        /// Sequential layout keeps the Win32 field order; cbSize must hold the struct's marshaled
        /// size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);
    }
}
