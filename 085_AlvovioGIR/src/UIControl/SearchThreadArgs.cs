using System;
using System.Windows.Forms;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Object used to pass treeNode and search term in a call back to Async Search Thread.
    /// </summary>
    internal sealed class SearchThreadArgs : EventArgs
    {
        /// <summary>
        /// Carries the search term and its tree node in one object, because a thread callback takes
        /// a single argument.
        /// </summary>
        public string searchTerm;
        public TreeNode treeNode;
    }
}
