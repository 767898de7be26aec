/*
 * Relays two kinds of notice through static events shared by the whole app domain: a caller hands
 * a sender and event args to ChangedBaseStatus or OpenDockContent, and each handler subscribed to
 * the matching event runs synchronously in subscription order.
 */
using System;

namespace MiniERP.App_Helper
{
    public class NotifyHelper
    {

        public class MessageEventArgs : EventArgs
        {
            public MessageEventArgs(string message)
            {
                Message = message;
            }

            public string Message { get; set; }
        }

        public class DockContentEventArgs : EventArgs
        {
            public DockContentEventArgs(params object[] parameters)
            {
                this.Parameters = parameters;
            }

            /// <summary>
            /// When the params-only constructor is used, DockContent stays at its type's default
            /// value.
            /// </summary>
            public DockContentEventArgs(TitleBarButton.StartMenu dockContent, params object[] parameters)
            {
                this.DockContent = dockContent;
                this.Parameters = parameters;
            }

            public object[] Parameters { get; set; }
            public TitleBarButton.StartMenu DockContent { get; set; }
        }

        public delegate void ChangedBaseStatusHandler(object sender, MessageEventArgs e);
        public static event ChangedBaseStatusHandler OnChangedBaseStatus;

        public static void ChangedBaseStatus(object sender, MessageEventArgs e)
        {
            // With no subscribers the event field is null, so this check turns raising into a
            // no-op instead of a NullReferenceException.
            if (OnChangedBaseStatus != null)
            {
                OnChangedBaseStatus(sender, e);
            }
        }


        public delegate void OpenDockContentHandler(object sender, DockContentEventArgs e);
        public static event OpenDockContentHandler OnOpenDockContent;

        public static void OpenDockContent(object sender, DockContentEventArgs e)
        {
            // Same null guard as ChangedBaseStatus, for dock-content requests.
            if (OnOpenDockContent != null)
            {
                OnOpenDockContent(sender, e);
            }
        }

    }
}
