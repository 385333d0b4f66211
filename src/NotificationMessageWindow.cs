/*
 * Turns window messages for shell notifications into events on Notification objects found by id in
 * a dictionary shared with the caller. WM_NOTIFY brings an NMSHN structure whose code selects the
 * event, and WM_COMMAND packs a soft-key tap into its parameter. Every message, handled or not,
 * then reaches the base window procedure.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

namespace PocketGPW
{
    internal class NotificationMessageWindow : Microsoft.WindowsCE.Forms.MessageWindow
    {
        /// <summary>
        /// Owned by the caller, and entries must be present before their messages arrive, since a
        /// missing id makes the indexer throw.
        /// </summary>
        private Dictionary<int, Notification> _notifications;

        public NotificationMessageWindow(Dictionary<int, Notification> notifications)
        {
            _notifications = notifications;
        }

        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
        {
            switch (m.Msg)
            {
                case (int)Msgs.WM_NOTIFY:
                    NMSHN shn = (NMSHN) Marshal.PtrToStructure(m.LParam, typeof (NMSHN));
                    Notification notification = _notifications[shn.idFrom];

                    switch (shn.code)
                    {
                        case SHNN.DISMISS:
                            notification.OnBalloonChanged(new BalloonChangedEventArgs(false));
                            break;
                        case SHNN.LINKSEL:
                            // For a link tap the structure's union field points to a Unicode
                            // string holding the tapped href.
                            string tappedHref = Marshal.PtrToStringUni(shn.union1);
                            notification.OnResponseSubmitted(new ResponseSubmittedEventArgs(tappedHref));
                            break;
                        case SHNN.NAVNEXT:
                            notification.OnSpinnerClick(new NotificationSpinnerClickEventArgs(true));
                            break;
                        case SHNN.NAVPREV:
                            notification.OnSpinnerClick(new NotificationSpinnerClickEventArgs(false));
                            break;
                        case SHNN.SHOW:
                            notification.OnBalloonChanged(new BalloonChangedEventArgs(true));
                            break;
                    }
                    break;
                // User tapped SoftKey
                case (int)Menu.Msgs.WM_COMMAND:
                    // Only the low 16 bits are used: the high byte is the notification id and the
                    // low byte the soft key, so 0x0301 means notification 3, key 1.
                    uint command = (uint) ((int) m.WParam & 0xffff);
                    int notificationId = (int) command >> 8;
                    byte softKeyIndex = (byte) (command & 0xff);
                    Notification n = _notifications[notificationId];
                    // Index 0 is the left soft key, and any other index is treated as the right
                    // one.
                    if (softKeyIndex == 0)
                    {
                        n.OnLeftSoftKeyClick(EventArgs.Empty);
                    }
                    else
                    {
                        n.OnRightSoftKeyClick(EventArgs.Empty);
                    }
                    break;
            }
            base.WndProc(ref m);
        }

    }
}
