/*
 * Base for queue-backed dispatchers. Tasks are queued under a lock on the queue itself, and a
 * manual-reset event is set on each add, so a waiting consumer can wake. Subclasses supply
 * CheckAccessLimitation.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityThreading
{
    public abstract class DispatcherBase : IDisposable
    {
        protected Queue<TaskBase> taskQueue;

        protected ManualResetEvent dataEvent;

        public DispatcherBase()
        {
            taskQueue = new Queue<TaskBase>();
            // Starts unsignalled. Being manual-reset, it stays set after an add until something
            // resets it.
            dataEvent = new ManualResetEvent(false);
        }

        protected abstract void CheckAccessLimitation();

        public int TaskCount
        {
            get
            {
                // Reads the count under the same lock the writers use.
                lock (taskQueue)
                    return taskQueue.Count;
            }
        }

        internal void AddTask(TaskBase task)
        {
            lock (taskQueue)
            {
                taskQueue.Enqueue(task);
                dataEvent.Set();
            }
        }

        internal void AddTasks(IEnumerable<TaskBase> tasks)
        {
            lock (taskQueue)
            {
                foreach (var task in tasks)
                {
                    taskQueue.Enqueue(task);
                    // The event is set per task inside the lock. An empty sequence leaves it
                    // untouched.
                    dataEvent.Set();
                }
            }
        }

        public virtual void Dispose()
        {
            dataEvent.Dispose();
        }
    }
}
