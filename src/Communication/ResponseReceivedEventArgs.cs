/*
 * Event data holding received text and a success flag; timeouts leave the text null.
 */
using System;

namespace Communication
{
    public class ResponseReceivedEventArgs : EventArgs
    {
        public bool ReponseReceivedSuccess { get; set; }

        public string AtCmdString { get; set; }
    }
}
