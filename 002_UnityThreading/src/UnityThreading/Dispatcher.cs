namespace UnityThreading
{
    /// <summary>
    /// A task queue that the thread calling Process empties.
    /// </summary>
    public class Dispatcher : DispatcherBase
    {
        /// <summary>
        /// Runs the queued tasks in order, each taken off the queue under its lock, and those that
        /// arrive meanwhile; an empty queue resets the data event.
        /// </summary>
        public void Process()
        {
            CheckAccessLimitation();
            while (true)
            {
                TaskBase task;
                lock (taskQueue)
                {
                    if (taskQueue.Count == 0)
                    {
                        dataEvent.Reset();
                        return;
                    }
                    task = taskQueue.Dequeue();
                }
                task.Run();
            }
        }

        protected override void CheckAccessLimitation()
        { }
    }
}
