/*
 * Runs a worker thread that reports Loops as true. Each pass of Do processes its own Dispatcher,
 * and when that dispatcher is empty it refills it from the distributor's queue.
 */
namespace UnityThreading
{
    internal class TaskWorker : ThreadBase
    {
        public Dispatcher Dispatcher;
        public TaskDistributor TaskDistributor;

        public TaskWorker(TaskDistributor taskDistributor) : base()
        {
            TaskDistributor = taskDistributor;
            Dispatcher = new Dispatcher();

            Name = "UnityThreading Worker";
        }

        protected override bool Loops
        {
            get { return true; }
        }

        protected override void Do()
        {
            Dispatcher.Process();

            // Refilling only when this dispatcher is empty leaves the distributor's tasks for
            // other workers while this one still has work.
            if (Dispatcher.TaskCount == 0 && TaskDistributor.TaskCount > 0)
                TaskDistributor.FillTasks(Dispatcher);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
