using System;
using System.Runtime.InteropServices;

namespace DrareRex
{
    /// <summary>
    /// The shell32 call that gives the icon of a file or folder, and the user32 call that frees it.
    /// </summary>
    public static class Win32Helper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public String szTypeName;
        }

        [Flags]
        public enum FileInfoFlags : uint
        {
            SHGFI_LARGEICON = 0x000000000,
            SHGFI_ICON = 0x000000100
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(String pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        /// <summary>
        /// Frees an icon handle that SHGetFileInfo returned.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }
}
