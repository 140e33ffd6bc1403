using System;

namespace UnityThreading
{
    public class ActionThread : ThreadBase
    {
        private Action<ActionThread> action;

        /// <summary>
        /// This overload starts the thread immediately.
        /// </summary>
        public ActionThread(Action<ActionThread> action) : this(action, true)
        {
        }

        public ActionThread(Action<ActionThread> action, bool autoStartThread) : base(autoStartThread)
        {
            this.action = action;
        }

        protected override void Do()
        {
            // The action receives this thread instance as its argument.
            action(this);
        }
    }
}
