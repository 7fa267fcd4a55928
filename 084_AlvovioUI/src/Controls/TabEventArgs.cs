namespace Alvovio.UI.Controls
{
        /// <summary>
        /// Event data for a navigation bar tab; only this assembly can construct it.
        /// </summary>
        public class TabEventArgs
        {
            /// <summary> Reference to the tab the event relates to.</summary>
            public readonly HighlanderNavBarTab Tab;

            internal TabEventArgs(HighlanderNavBarTab t)
            {
                this.Tab = t;
            }
        }
}
