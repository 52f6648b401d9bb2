/*
 * Provides one shared first-in, first-out queue of CommandInfo items that several threads can add
 * to and take from. Every access to the inner Queue runs under a single lock object. Callers reach
 * the instance through Default, which creates it on first use. Dequeue and Peek return null
 * instead of throwing when the queue is empty, so callers must check for null. A nested form shows
 * messages in a ListBox and selects the newest one.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class CommandQueue
    {
        public class TestForm : Form
        {
            private ListBox listItems;

            public TestForm()
            {
                listItems = new ListBox();
                listItems.Dock = DockStyle.Fill;
                this.Controls.Add(listItems);

                WindowState = FormWindowState.Normal;
                StartPosition = FormStartPosition.CenterScreen;
            }

            public void AddMessage(string strMessage)
            {
                listItems.Items.Add(strMessage);
                // Selecting the last item scrolls the list so the message just added stays in
                // view.
                listItems.SelectedIndex = listItems.Items.Count - 1;
            }
        }

        private Queue<CommandInfo> queue;
        /// <summary>
        /// Every member that touches queue locks on this object, so an Enqueue on one thread and a
        /// Dequeue on another cannot interleave.
        /// </summary>
        private readonly object SyncObject = new object();
        private static CommandQueue m_CommandQueue;

        /// <summary>
        /// The constructor is protected, so outside code gets the shared instance through Default;
        /// a subclass can still build its own.
        /// </summary>
        protected CommandQueue()
        {
            queue = new Queue<CommandInfo>();
        }

        public static CommandQueue Default
        {
            get
            {
                if (m_CommandQueue == null)
                {
                    m_CommandQueue = new CommandQueue();
                }
                return m_CommandQueue;
            }
        }

        /// <summary>
        ///     从CommandQueue 的开头移除并返回对象。
        /// </summary>
        /// <returns></returns>
        public CommandInfo Dequeue()
        {
            lock (SyncObject)
            {
                if (queue.Count > 0)
                {
                    return queue.Dequeue();
                }
                return null;
            }
        }

        /// <summary>
        ///     不移除而返回位于 CommandQueue 开始处的对象。
        /// </summary>
        /// <returns></returns>
        public CommandInfo Peek()
        {
            lock (SyncObject)
            {
                if (queue.Count > 0)
                {
                    return queue.Peek();
                }
                return null;
            }
        }

        /// <summary>
        ///     将对象添加到CommandQueue的结尾处。
        /// </summary>
        /// <param name="item"></param>
        public void Enqueue(CommandInfo item)
        {
            lock (SyncObject)
            {
                queue.Enqueue(item);
            }
        }

        public void Clear()
        {
            lock (SyncObject)
            {
                queue.Clear();
            }
        }

        public int Count
        {
            get
            {
                int count;
                // The count is read under the lock but can change as soon as the lock is released,
                // so a Count > 0 check before Dequeue can still get null.
                lock (SyncObject)
                {
                    count = queue.Count;
                }
                return count;
            }
        }
    }
}
