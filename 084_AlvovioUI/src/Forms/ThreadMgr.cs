using System.Collections.Generic;
using System.Threading;

namespace Alvovio.UI.Forms
{
    /// <summary>A ThreadedForm and the thread that runs its message loop.</summary>
    public class ThreadNode
    {
        public ThreadNode(Thread formThread, ThreadedForm form)
        {
            FormThread = formThread;
            Form = form;
        }

        public Thread FormThread { get; set; }

        public ThreadedForm Form { get; private set; }
    }

    /// <summary>Keeps track of the ThreadedForms running on threads of their own.</summary>
    public static class ThreadMgr
    {
        private static readonly List<ThreadNode> nodes = new List<ThreadNode>();

        public static void AddThreadNode(ThreadNode node)
        {
            lock (nodes)
            {
                nodes.Add(node);
            }
        }

        /// <summary>Forgets the form: its thread ends when its message loop does.</summary>
        public static void KillThread(ThreadedForm form)
        {
            lock (nodes)
            {
                nodes.RemoveAll(n => n.Form == form);
            }
        }
    }
}
