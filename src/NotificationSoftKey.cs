/*
 * An immutable soft key description pairing a NotificationSoftKeyType with a label, both set once
 * in the constructor and exposed read-only.
 */
using System.Windows.Forms;

namespace PocketGPW
{
    /// <summary>
    /// Klawisz funkcyjny.
    /// </summary>
    public class NotificationSoftKey
    {
        private string _title;
        private NotificationSoftKeyType _type;

        /// <summary>
        /// Etykieta klawisza.
        /// </summary>
        public string Title
        {
            get { return _title; }
        }

        public NotificationSoftKeyType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Without a title the label defaults to a single space rather than an empty string or
        /// null.
        /// </summary>
        public NotificationSoftKey( NotificationSoftKeyType type )
            : this( type, " " )
        {
        }

        /// <summary>
        /// Tworzy nową instancje.
        /// </summary>
        /// <param name="title">Tytuł-etykieta klawisza</param>
        public NotificationSoftKey( NotificationSoftKeyType type, string title )
        {
            _title = title;
            _type = type;
        }
    }
}
