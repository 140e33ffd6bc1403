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

        public ActionThread(Action<ActionThread> action, bool autoStartThread) : base(false)
        {
            // Started only once the action is set, so that Do never sees it unset.
            this.action = action;
            if (autoStartThread)
                Start();
        }

        protected override void Do()
        {
            // The action receives this thread instance as its argument.
            action(this);
        }
    }
}
