/*
 * Tests the threading helpers: a dispatcher that runs queued tasks on the calling thread in the
 * order they were added, a distributor that hands tasks to named worker threads, and an action
 * thread that runs without an explicit start. Tests that depend on other threads poll through
 * WaitFor rather than joining, so each of them fails after ten seconds instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityThreading;
using Xunit;

public class ThreadingTests
{
	/// <summary>
	/// Polls every 5 ms until the condition holds or ten seconds pass, then asserts the condition
	/// once more, so a timeout fails the test.
	/// </summary>
	static void WaitFor(Func<bool> condition)
	{
		DateTime limit = DateTime.Now.AddSeconds(10);
		while (!condition() && DateTime.Now < limit)
			Thread.Sleep(5);
		// Checking again after the loop also covers a condition that became true just as the limit
		// passed.
		Assert.True(condition());
	}

	[Fact]
	public void DispatcherRunsItsTasksInOrderAndKeepsResults()
	{
		List<string> ran = new List<string>();
		Dispatcher dispatcher = new Dispatcher();
		Task<int> answer = new Task<int>(() => { ran.Add("answer"); return 42; });
		dispatcher.AddTask(new UnityThreading.Task(() => ran.Add("first")));
		dispatcher.AddTasks(new TaskBase[] { answer, new UnityThreading.Task(() => ran.Add("last")) });
		// Single and batch adds both count toward TaskCount, and no task runs until Process is
		// called.
		Assert.Equal(3, dispatcher.TaskCount);

		dispatcher.Process();
		Assert.Equal(new[] { "first", "answer", "last" }, ran);
		// The task's result is held in a non-public field, so it is read by name.
		Assert.Equal(42, Scene.Field(answer, "result"));
		Assert.Equal(0, dispatcher.TaskCount);
	}

	[Fact]
	public void DistributorHandsEveryTaskToItsWorkerThreads()
	{
		int done = 0;
		HashSet<string> threads = new HashSet<string>();
		// Two workers, and Start is called twice; the count must settle at exactly 50, so the
		// second Start must not rerun any task.
		TaskDistributor distributor = new TaskDistributor(2, false);
		List<TaskBase> tasks = new List<TaskBase>();
		for (int i = 0; i < 50; i++)
			tasks.Add(new UnityThreading.Task(() =>
			{
				lock (threads)
					threads.Add(Thread.CurrentThread.Name);
				Interlocked.Increment(ref done);
			}));
		distributor.AddTasks(tasks);
		distributor.Start();
		distributor.Start();

		WaitFor(() => done == 50);
		// All workers share one thread name, so the set holds a single entry no matter how many
		// workers ran tasks.
		Assert.Equal(new[] { "UnityThreading Worker" }, threads);
		Assert.Equal(0, distributor.TaskCount);

		distributor.Dispose();
		// The worker array is non-public, so it is read through Scene.Field; after Dispose each
		// worker is expected to be stopped.
		foreach (ThreadBase worker in (Array)Scene.Field(distributor, "workerThreads"))
			Assert.Equal(ThreadState.Stopped, worker.State);
	}

	[Fact]
	public void ActionThreadRunsItsActionOnceWithItself()
	{
		List<ActionThread> calls = new List<ActionThread>();
		int testThread = Thread.CurrentThread.ManagedThreadId, actionThread = 0;
		// Start is never called, so the test expects the constructor to launch the thread and pass
		// the thread object itself to the action.
		ActionThread thread = new ActionThread(self =>
		{
			actionThread = Thread.CurrentThread.ManagedThreadId;
			lock (calls)
				calls.Add(self);
		});

		// Once the thread has stopped, the action must have run exactly once, with the thread as
		// its argument, off the test's thread.
		WaitFor(() => thread.State == ThreadState.Stopped);
		Assert.Equal(new[] { thread }, calls);
		Assert.NotEqual(testThread, actionThread);
	}
}
