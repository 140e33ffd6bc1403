namespace UnityThreading
{
    /// <summary>
    /// A unit of work that a dispatcher runs.
    /// </summary>
    public abstract class TaskBase
    {
        protected abstract void Do();

        internal void Run()
        {
            Do();
        }
    }
}
