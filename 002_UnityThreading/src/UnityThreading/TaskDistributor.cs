/*
 * A shared task queue served by a fixed set of TaskWorker threads. Each worker owns its own
 * Dispatcher and, when that dispatcher runs dry, pulls this distributor's queued tasks into it
 * through FillTasks.
 */
using System;
using System.Threading;

namespace UnityThreading
{
    public class TaskDistributor : DispatcherBase
    {
        private TaskWorker[] workerThreads;
        private static TaskDistributor mainTaskDistributor;

        /// <summary>
        /// With no argument, one worker is created per logical processor.
        /// </summary>
        public TaskDistributor() : this(Environment.ProcessorCount, true) { }

        public TaskDistributor(int workerThreadCount) : this(workerThreadCount, true) { }

        public TaskDistributor(int workerThreadCount, bool autoStart)
        {
            workerThreads = new TaskWorker[workerThreadCount];

            for (int i = 0; i < workerThreadCount; i++)
            {
                workerThreads[i] = new TaskWorker(this);

                if (autoStart)
                    workerThreads[i].Start();
            }
        }

        /// <summary>
        /// Starts only workers still Unstarted, so calling Start again, or after autoStart, does
        /// not restart running threads.
        /// </summary>
        public void Start()
        {
            for (int i = 0; i < workerThreads.Length; i++)
            {
                if (workerThreads[i].State == ThreadState.Unstarted)
                    workerThreads[i].Start();
            }
        }

        internal void FillTasks(Dispatcher target)
        {
            // Moves the whole queue into the target while holding this queue's lock. Example: with
            // 10 tasks queued, the first idle worker to call this takes all 10. Each AddTask also
            // takes the target's lock and sets its data event.
            lock (taskQueue)
            {
                while (taskQueue.Count > 0)
                {
                    var task = taskQueue.Dequeue();

                    target.AddTask(task);
                }
            }
        }

        protected override void CheckAccessLimitation()
        { }

        public override void Dispose()
        {
            for (int i = 0; i < workerThreads.Length; i++)
            {
                // Only workers in the Running state are stopped before the data event is disposed.
                if (workerThreads[i].State == ThreadState.Running)
                {
                    workerThreads[i].Stop();
                }
            }

            base.Dispose();
        }
    }
}
