/*
 * Shows and removes notification bubbles through the shell functions SHNotificationAdd and
 * SHNotificationRemove of aygshell.dll, and turns what happens to them into .NET events. Setting
 * Visible to true does three things: it fills an SHNOTIFICATIONDATA from the properties, with a
 * per-process id and one shared sink window, registers the instance in the static dictionary under
 * that id, and hands the data to the shell. Setting it false removes the bubble and the entry. The
 * internal On... methods raise the public events for code of the same assembly, and the enums and
 * NMSHN give the message numbers and WM_NOTIFY layout that such code reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

using Microsoft.WindowsCE.Forms;

namespace PocketGPW
{
    /// <summary>
    /// What the shell does with a notification when its soft key is pressed (NOTIF_SOFTKEY_FLAGS_*).
    /// </summary>
    public enum NotificationSoftKeyType
    {
        /// <summary>
        /// These values are the shell's own flags and reach it unchanged, since SoftKey casts the
        /// key's Type to int for grfFlags; Dismiss, being zero, sets no flag.
        /// </summary>
        Dismiss = 0x0000,
        Hide = 0x0001,
        StayOpen = 0x0002,
        Submit = 0x0004,
        Disabled = 0x0008
    }

    /// <summary>
    /// Notification bubble shown through the device shell. Every shown notification is registered
    /// under its id, where the message window that the shell reports to finds it.
    /// </summary>
    public class Notification
    {
        private const int SHNP_INFORM = 0x1B1;
        private const int SHNF_CRITICAL = 0x01;
        private const int SHNF_TITLETIME = 0x80;
        /// <summary>
        /// Seconds the bubble stays up.
        /// </summary>
        private const int Duration = 10;

        private static readonly Dictionary<int, Notification> _notifications = new Dictionary<int, Notification>();
        /// <summary>
        /// Static fields are initialized in written order, so _notifications already exists when
        /// this window receives it; with the two lines swapped the window would get null. This one
        /// window is the sink of every notification of the process.
        /// </summary>
        private static readonly NotificationMessageWindow _messageWindow = new NotificationMessageWindow(_notifications);
        /// <summary>
        /// Not readonly because SHNotificationRemove takes it by ref; every notification is added
        /// and removed under this same class id, so the id alone tells them apart.
        /// </summary>
        private static Guid _clsid = new Guid("56cd53c2-17af-49d9-b4d5-cac7a98c5e17");
        private static int _lastId;

        private readonly int _id;
        private bool _visible;

        public Notification()
        {
            // Pre-increment, so the first notification gets id 1 and the next 2; hiding and
            // showing the same instance again keeps its id.
            _id = ++_lastId;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
        public bool Critical { get; set; }
        public bool TitleTime { get; set; }
        public Icon Icon { get; set; }
        public NotificationSoftKey LeftSoftKey { get; set; }
        public NotificationSoftKey RightSoftKey { get; set; }

        public event EventHandler<BalloonChangedEventArgs> BalloonChanged;
        public event EventHandler<ResponseSubmittedEventArgs> ResponseSubmitted;
        public event EventHandler<NotificationSpinnerClickEventArgs> SpinnerClick;
        public event EventHandler LeftSoftKeyClick;
        public event EventHandler RightSoftKeyClick;

        /// <summary>
        /// True shows the notification, false removes it.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                // Setting the value it already has makes no shell call, so a second show adds no
                // second bubble and hiding a hidden one does nothing.
                if (value == _visible)
                    return;

                if (value)
                {
                    SHNOTIFICATIONDATA data = new SHNOTIFICATIONDATA();
                    // The shell reads the structure's size from cbStruct, so this must be the
                    // marshaled size, not a managed one.
                    data.cbStruct = Marshal.SizeOf(typeof(SHNOTIFICATIONDATA));
                    data.dwID = _id;
                    data.npPriority = SHNP_INFORM;
                    data.csDuration = Duration;
                    data.hicon = (Icon == null) ? IntPtr.Zero : Icon.Handle;
                    // With both set this is 0x01 | 0x80 = 0x81; with neither it is 0.
                    data.grfFlags = (Critical ? SHNF_CRITICAL : 0) | (TitleTime ? SHNF_TITLETIME : 0);
                    data.clsid = _clsid;
                    data.hwndSink = _messageWindow.Hwnd;
                    data.pszHTML = Text;
                    data.pszTitle = Caption;
                    // A soft key's command carries the id in its high byte and the key's index,
                    // 0 for the left one, in its low byte.
                    data.leftSoftKey = SoftKey(LeftSoftKey, 0);
                    // For id 3 this command is (3 << 8) | 1 = 0x301, and the left key's is 0x300.
                    data.rightSoftKey = SoftKey(RightSoftKey, 1);

                    // Stored through the indexer, so an entry already under this id is replaced
                    // instead of throwing.
                    _notifications[_id] = this;
                    // The shell returns zero on success; any other result leaves Visible false, so
                    // a later true tries the add again.
                    _visible = SHNotificationAdd(ref data) == 0;
                }
                else
                {
                    SHNotificationRemove(ref _clsid, _id);
                    _notifications.Remove(_id);
                    _visible = false;
                }
            }
        }

        /// <summary>
        /// A null key leaves the structure at its defaults: null title, zero command and zero
        /// flags.
        /// </summary>
        private SOFTKEYNOTIFY SoftKey(NotificationSoftKey key, int index)
        {
            SOFTKEYNOTIFY skn = new SOFTKEYNOTIFY();
            if (key != null)
            {
                skn.pszTitle = key.Title;
                skn.wpCmd = new IntPtr((_id << 8) | index);
                skn.grfFlags = (int)key.Type;
            }
            return skn;
        }

        /// <summary>
        /// Each On... method raises its event with this notification as sender, and does nothing
        /// when the event has no handler.
        /// </summary>
        internal void OnBalloonChanged(BalloonChangedEventArgs e)
        {
            if (BalloonChanged != null)
                BalloonChanged(this, e);
        }

        internal void OnResponseSubmitted(ResponseSubmittedEventArgs e)
        {
            if (ResponseSubmitted != null)
                ResponseSubmitted(this, e);
        }

        internal void OnSpinnerClick(NotificationSpinnerClickEventArgs e)
        {
            if (SpinnerClick != null)
                SpinnerClick(this, e);
        }

        internal void OnLeftSoftKeyClick(EventArgs e)
        {
            if (LeftSoftKeyClick != null)
                LeftSoftKeyClick(this, e);
        }

        internal void OnRightSoftKeyClick(EventArgs e)
        {
            if (RightSoftKeyClick != null)
                RightSoftKeyClick(this, e);
        }

        [DllImport("aygshell.dll")]
        private static extern int SHNotificationAdd(ref SHNOTIFICATIONDATA data);

        [DllImport("aygshell.dll")]
        private static extern int SHNotificationRemove(ref Guid clsid, int id);

        /// <summary>
        /// Sequential layout with CharSet.Unicode marshals the fields in declared order and the
        /// strings as wide-character pointers, so order and types must match the native structure;
        /// moving a field shifts every later one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SOFTKEYNOTIFY
        {
            public string pszTitle;
            public IntPtr wpCmd;
            public int grfFlags;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHNOTIFICATIONDATA
        {
            public int cbStruct;
            public int dwID;
            public int npPriority;
            public int csDuration;
            public IntPtr hicon;
            public int grfFlags;
            public Guid clsid;
            public IntPtr hwndSink;
            public string pszHTML;
            public string pszTitle;
            /// <summary>
            /// Visible never sets lParam, pszTodaySK or pszTodayExec, so they reach the shell as
            /// zero and null.
            /// </summary>
            public IntPtr lParam;
            public SOFTKEYNOTIFY leftSoftKey;
            public SOFTKEYNOTIFY rightSoftKey;
            public string pszTodaySK;
            public string pszTodayExec;
        }
    }

    internal enum Msgs
    {
        WM_NOTIFY = 0x004E
    }

    internal static class Menu
    {
        internal enum Msgs
        {
            WM_COMMAND = 0x0111
        }
    }

    /// <summary>
    /// Notification codes that the shell sends with WM_NOTIFY (SHNN_*).
    /// </summary>
    internal enum SHNN
    {
        LINKSEL = -1000,
        DISMISS = -1001,
        SHOW = -1002,
        NAVPREV = -1003,
        NAVNEXT = -1004
    }

    /// <summary>
    /// The shell's WM_NOTIFY data: its header, then the link, the time-out flag or the point.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NMSHN
    {
        /// <summary>
        /// hwndFrom, idFrom and code are the NMHDR header that every WM_NOTIFY starts with, here
        /// with code typed as SHNN.
        /// </summary>
        public IntPtr hwndFrom;
        public int idFrom;
        public SHNN code;
        public IntPtr lParam;
        public int dwReturn;
        public IntPtr union1;
    }
}
