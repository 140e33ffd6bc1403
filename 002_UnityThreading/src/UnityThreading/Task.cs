/*
 * Wraps work for TaskBase's Do hook. Task runs an Action, and Task<T> runs a Func<T> and keeps the
 * return value.
 */
using System;

namespace UnityThreading
{
    public class Task : TaskBase
    {
        private Action action;

        public Task(Action action)
        {
            this.action = action;
        }

        protected override void Do()
        {
            action();
        }
    }

    public class Task<T> : TaskBase
    {
        private Func<T> function;
        private T result;

        public Task(Func<T> function)
        {
            this.function = function;
        }

        protected override void Do()
        {
            // result holds default(T) until Do has run.
            result = function();
        }
    }
}
