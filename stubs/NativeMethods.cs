//Stand-in for src/NativeMethods.cs in the tests
using System;

namespace BluetoothRemoteControlService
{
    /// <summary>
    /// Keeps the pointer, its clicks and the system cursor in memory
    /// </summary>
    internal static class NativeMethods
    {
        public static int X, Y, LeftClicks, RightClicks;

        //the normal pointer; zero for the system's own
        public static IntPtr SystemCursor;

        public static void mouse_event(uint dwFlags, int dx, int dy, uint dwData, UIntPtr dwExtraInfo)
        {
            if ((dwFlags & 0x0001) != 0)
            {
                X += dx;
                Y += dy;
            }
            if ((dwFlags & 0x0004) != 0)
            {
                LeftClicks++;
            }
            if ((dwFlags & 0x0010) != 0)
            {
                RightClicks++;
            }
        }

        public static IntPtr LoadCursor(IntPtr hInstance, IntPtr lpCursorName)
        {
            return lpCursorName;
        }

        public static bool SetSystemCursor(IntPtr hcur, uint id)
        {
            if (id == 32512)
            {
                SystemCursor = hcur;
            }
            return true;
        }

        public static bool SystemParametersInfo(uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni)
        {
            if (uiAction == 0x0057)
            {
                SystemCursor = IntPtr.Zero;
            }
            return true;
        }
    }
}
