using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObbeVan
{
    /// <summary>
    /// SVSJobExplorer rebuilds its whole tree on each update; double buffering of the native tree
    /// view keeps that from flickering.
    /// </summary>
    internal static class TreeViewExtensions
    {
        private const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void SetExStyles(this TreeView treeView)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && treeView.IsHandleCreated)
                SendMessage(treeView.Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
        }
    }
}
