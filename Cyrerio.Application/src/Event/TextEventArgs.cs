/*
 * Event data carrying one string, stored unchanged, null included.
 */
using System;

namespace Cyrerio.Application.Event
{
    public class TextEventArgs : EventArgs
    {
        public string Text { get; }

        public TextEventArgs(string text)
        {
            Text = text;
        }
    }
}
