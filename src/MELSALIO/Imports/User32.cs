/*
 * Declares the user32 functions the program calls through P/Invoke, together with the message, key
 * and header constants and the structs passed to them.
 */
using System;
using System.Runtime.InteropServices;

namespace MELSALIO.Imports
{
    public class User32
    {
        /// <summary>
        /// CallWindowProc forwards a message to a saved window procedure.
        /// </summary>
        [DllImport("user32")] public static extern IntPtr CallWindowProc(System.IntPtr lpPrevWndFunc, System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);
        [DllImport("user32")] public static extern bool SetForegroundWindow(System.IntPtr hWnd);
        [DllImport("user32")] public static extern bool ShowWindow(System.IntPtr hWnd, Int32 nCmdShow);
        /// <summary>
        /// Wallpapers passes the image path as lpvParam together with SPI_SETDESKWALLPAPER.
        /// </summary>
        [DllImport("user32")] public static extern Int32 SystemParametersInfo(Int32 uAction, Int32 uParam, string lpvParam, Int32 fuWinIni);

        [DllImport("user32")] public static extern Int32 DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// A device context from GetDC is handed back with ReleaseDC.
        /// </summary>
        [DllImport("user32")] public static extern IntPtr GetDC(IntPtr hwnd);
        [DllImport("user32")] public static extern Int32 ReleaseDC(IntPtr hwnd, IntPtr dc);
        /// <summary>
        /// Three SendMessage forms share one native function: one takes int arguments, one takes
        /// pointer-sized arguments, and one, through EntryPoint, passes a header item by reference.
        /// </summary>
        [DllImport("user32")] public static extern Int32 SendMessage(IntPtr hwnd, Int32 wMsg, Int32 wParam, Int32 lParam);
        [DllImport("user32.dll")]  public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]  public static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);
        [DllImport("user32")] public static extern Int32 PostMessage(IntPtr hwnd, Int32 wMsg, Int32 wParam, Int32 lParam);
        [DllImport("user32")] public static extern short GetKeyState(int nVirtKey);
        [DllImport("user32")] public static extern int LockWindowUpdate(IntPtr hwnd);

        /// <summary>
        /// Two ints in the order of the native POINT.
        /// </summary>
        public struct POINT
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// The fields follow the native header item layout in order, because the struct is
        /// marshalled by reference to SendMessage; pszText is marshalled as a platform string
        /// pointer.
        /// </summary>
        public struct HDITEM
        {
            public int mask;
            public int cxy;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public Int32 lParam;
            public int iImage;
            public int iOrder;
        }

        public const int WM_USER      = 0x400;               // Start of User messages
        public const int WM_PAINT     = 0xF;                 // Windows Paint message
        public const int WM_KEYDOWN   = 0x100;               // Keydown event
        public const int WM_KEYUP     = 0x101;               // Keyup event
        public const int WM_CHAR      = 0x102;               // Character event
        public const int WM_VSCROLL   = 0x115;               // Vertical scroll event
        /// <summary>
        /// Edit control messages are numbered from WM_USER.
        /// </summary>
        public const int EM_SETTARGETDEVICE = WM_USER + 72;  // Prevent word wrap
        public const int EM_GETSCROLLPOS = WM_USER + 221;    // Get Scroll Position
        public const int EM_SETSCROLLPOS = WM_USER + 222;    // Set Scroll Position

        /// <summary>
        /// Virtual-key codes, as passed to GetKeyState.
        /// </summary>
        public const int VK_CONTROL   = 0x11;                // Control-Key
        public const int VK_UP        = 0x26;                // Up-Key
        public const int VK_DOWN      = 0x28;                // Down-Key
        public const int VK_NUMLOCK   = 0x90;                // Numlock-Key


        // This one isn't really from Windows API, but it is some bit value that one of the above functions returns:
        public const short KS_ON      = 0x0001;              // Key on
        public const short KS_KEYDOWN = 0x0080;              // Key down


        // For the handling of SortChevrons:
        public const int HDI_FORMAT = 0x0004;
        /// <summary>
        /// HDI_FORMAT marks fmt as the valid field of HDITEM. The HDF flags combine into fmt, and
        /// HDF_SORTUP or HDF_SORTDOWN draws the sort arrow on a header.
        /// </summary>
        public const int HDF_LEFT = 0;
        public const int HDF_STRING = 0x4000;
        public const int HDF_SORTUP = 0x0400;
        public const int HDF_SORTDOWN = 0x0200;

        //For Getting Header:
        public const int LVM_GETHEADER = 0x1000 + 31;
        /// <summary>
        /// HDM_GETITEM and HDM_SETITEM are offsets from the header message base 0x1200 and read or
        /// write an HDITEM. They are sent to the header handle that LVM_GETHEADER returns.
        /// </summary>
        public const int HDM_GETITEM = 0x1200 + 11;
        public const int HDM_SETITEM = 0x1200 + 12;
    }
}
