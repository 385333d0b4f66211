// Stand-in for Microsoft.WindowsCE.Forms from the .NET Compact Framework, which is not served for
// this platform: only the MessageWindow, Message and notification event arguments that PocketGPW
// calls. A message window is known by its handle, and SendMessage hands a message to the window
// that its handle names, as the device does with a window that the shell is given as its sink.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd { get; set; }
        public int Msg { get; set; }
        public IntPtr WParam { get; set; }
        public IntPtr LParam { get; set; }

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            return new Message { HWnd = hWnd, Msg = msg, WParam = wparam, LParam = lparam };
        }
    }

    public class MessageWindow
    {
        private static readonly Dictionary<IntPtr, MessageWindow> _windows = new Dictionary<IntPtr, MessageWindow>();
        private static int _lastHandle;

        public MessageWindow()
        {
            Hwnd = new IntPtr(Interlocked.Increment(ref _lastHandle));
            lock (_windows)
                _windows[Hwnd] = this;
        }

        public IntPtr Hwnd { get; private set; }

        protected virtual void WndProc(ref Message m)
        {
        }

        public static void SendMessage(ref Message m)
        {
            MessageWindow window;
            lock (_windows)
                _windows.TryGetValue(m.HWnd, out window);
            if (window != null)
                window.WndProc(ref m);
        }
    }

    public class BalloonChangedEventArgs : EventArgs
    {
        public BalloonChangedEventArgs(bool visible)
        {
            Visible = visible;
        }

        public bool Visible { get; private set; }
    }

    public class ResponseSubmittedEventArgs : EventArgs
    {
        public ResponseSubmittedEventArgs(string response)
        {
            Response = response;
        }

        public string Response { get; private set; }
    }
}
