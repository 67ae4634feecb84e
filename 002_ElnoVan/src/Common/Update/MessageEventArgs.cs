/*
 * Wraps one immutable text message passed to subscribers of the updater's Message event.
 */
using System;

namespace ElnoVan.Common.Update
{
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
            m_Message = message;
        }

        public string Message
        {
            get
            {
                return m_Message;
            }
        }

        private string m_Message;
    }
}
