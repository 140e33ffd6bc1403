using System;
using System.Threading;

namespace UnityThreading
{
    /// <summary>
    /// A thread that runs the subclass's Do: once, or, where Loops is true, pass after pass until
    /// Stop.
    /// </summary>
    public abstract class ThreadBase : IDisposable
    {
        private Thread thread;
        private volatile bool stopRequested;
        private volatile ThreadState state = ThreadState.Unstarted;

        public ThreadBase() : this(false)
        {
        }

        public ThreadBase(bool autoStartThread)
        {
            if (autoStartThread)
                Start();
        }

        public string Name { get; set; }

        /// <summary>
        /// Unstarted, Running or Stopped, never a combination of flags.
        /// </summary>
        public ThreadState State
        {
            get { return state; }
        }

        /// <summary>
        /// True where Do is one pass of the thread's work rather than all of it.
        /// </summary>
        protected virtual bool Loops
        {
            get { return false; }
        }

        protected abstract void Do();

        public void Start()
        {
            state = ThreadState.Running;
            thread = new Thread(Run);
            thread.Name = Name;
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Lets the current pass end, then waits for the thread, unless it is the caller.
        /// </summary>
        public void Stop()
        {
            stopRequested = true;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join();
            state = ThreadState.Stopped;
        }

        private void Run()
        {
            try
            {
                do
                {
                    Do();
                    if (Loops)
                        Thread.Sleep(1);
                }
                while (Loops && !stopRequested);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
            state = ThreadState.Stopped;
        }

        public virtual void Dispose()
        {
            if (state == ThreadState.Running)
                Stop();
        }
    }
}
