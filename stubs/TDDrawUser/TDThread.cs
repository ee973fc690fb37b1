// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace TDDrawUser
{
    /// <summary>
    /// Background worker: Run(object) works on one object at a time in a background thread
    /// (OnThreadWork with ThreadObject set) and raises ResultEvent with it afterwards. Objects
    /// handed over while busy wait in the queue until RunNext. ResultEvent is posted to the UI
    /// thread when the thread that made this object has a Windows Forms context, else raised
    /// from the worker.
    /// </summary>
    public class TDThread
    {
        public delegate void ResultHandle(TDThread Sender, object Object);
        public event TDThread.ResultHandle ResultEvent;
        private readonly Queue<object> MyQueue = new Queue<object>();
        private readonly SynchronizationContext MyContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
        private Thread MyThread;
        private bool MyClose;
        protected object ThreadObject { get; private set; }
        /// <summary>True while an object is being worked on.</summary>
        protected bool IsRunning { get { lock (MyQueue) return MyThread != null; } }
        /// <summary>Queues an object without starting it (RunNext starts it).</summary>
        protected void AddQueue(object Item) { lock (MyQueue) MyQueue.Enqueue(Item); }
        public virtual void Clear() { lock (MyQueue) MyQueue.Clear(); }
        /// <summary>Drops the queue; a result still in work is no longer raised.</summary>
        public void Close() { lock (MyQueue) { MyQueue.Clear(); MyClose = true; } }
        protected virtual void OnThreadWork() { }
        protected void Run(object ThreadObject) { lock (MyQueue) { MyQueue.Enqueue(ThreadObject); MyClose = false; } RunNext(); }
        public virtual void RunNext()
        {
            lock (MyQueue)
            {
                if (MyThread != null || MyQueue.Count == 0) return;
                ThreadObject = MyQueue.Dequeue();
                MyThread = new Thread(Work) { IsBackground = true };
                MyThread.Start(ThreadObject);
            }
        }
        private void Work(object Item)
        {
            try { OnThreadWork(); }
            catch (Exception) { }
            lock (MyQueue) { MyThread = null; if (MyClose) return; }
            if (MyContext != null) MyContext.Post(State => Result(Item), null);
            else Result(Item);
        }
        private void Result(object Item)
        {
            if (!MyClose) ResultEvent?.Invoke(this, Item);
        }
    }
}
