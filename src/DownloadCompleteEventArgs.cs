/*
 * Carries a download's Total and Completed counts and an ExistsOnDisk flag as event data.
 */
using System;

namespace PMessagesViewer
{
    public class DownloadCompleteEventArgs : EventArgs
    {
        public int Total { get; set; }
        public int Completed { get; set; }
        public bool ExistsOnDisk { get; set; }
    }
}
