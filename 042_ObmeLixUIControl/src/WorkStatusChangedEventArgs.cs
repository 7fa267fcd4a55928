/*
 * Event arguments reporting whether work is in progress, with the flag fixed at construction.
 */
using System;

namespace ObmeLix.UIControl
{
    public class WorkStatusChangedEventArgs : EventArgs
    {
        public bool IsWorking { get; private set; }

        public WorkStatusChangedEventArgs(bool isWork)
        {
            this.IsWorking = isWork;
        }
    }
}
