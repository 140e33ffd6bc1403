/*
 * Tests small utilities against a hosted engine that is reset before each test: typed and
 * self-referencing weak references, a pool keyed by object name, collection helpers, a priority
 * queue and deferred destruction. Effects that only happen at the end of a frame are observed by
 * stepping EngineHost, and non-public state is read through Scene.Field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class UtilityTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset gives each test a fresh engine.
	/// </summary>
	public UtilityTests()
	{
		EngineHost.Reset();
	}

	/// <summary>
	/// NoInlining keeps the new object out of the test method's frame, so no local there keeps it
	/// reachable when the collector runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static TypedWeakReference<object> WeakToGarbage()
	{
		return new TypedWeakReference<object>(new object());
	}

	[Fact]
	public void WeakReferencesGiveTheTargetUntilItIsCollected()
	{
		object kept = new object();
		TypedWeakReference<object> toKept = new TypedWeakReference<object>(kept);
		TypedWeakReference<object> toGarbage = WeakToGarbage();
		// Collecting, waiting for finalizers and collecting again also reclaims objects that are
		// freed only after finalization, before the targets are checked.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
		Assert.Same(kept, toKept.ptr);
		Assert.Null(toGarbage.ptr);

		Weakable weakable = new Weakable();
		WeakReference self = new WeakReference(weakable);
		// The Weakable holds a weak reference to itself; WeakPtr is expected to reuse that
		// reference as its target, and BreakWeakLinks is expected to clear it.
		weakable.weakSelfReference = self;
		WeakPtr<Weakable> pointer = new WeakPtr<Weakable>(weakable);
		Assert.Same(self, ((WeakReference)Scene.Field(pointer, "targetRef")).Target);
		weakable.BreakWeakLinks();
		Assert.Null(self.Target);
	}

	[Fact]
	public void ReleasedObjectsArePooledByNameUntilTheCap()
	{
		GameObjectPool pool = new GameObjectPool();
		// All three objects share the name "Bullet", so they go into one list. With the cap set to
		// 1, the test expects two to stay pooled and alive and the third to be destroyed by the
		// next frame.
		pool.maxReleasedCount = 1;
		GameObject[] bullets = { new GameObject("Bullet"), new GameObject("Bullet"), new GameObject("Bullet") };
		foreach (GameObject bullet in bullets)
			pool.Release(bullet);
		EngineHost.Step(0.02f);

		var released = (IDictionary)Scene.Field(pool, "releasedObjects");
		Assert.Equal(2, ((ICollection)released["Bullet"]).Count);
		// Unity objects convert to bool as an alive check, so a destroyed object reads as false.
		Assert.True(bullets[0] && bullets[1]);
		Assert.False(bullets[2]);
	}

	class Disposable : IDisposable
	{
		public List<string> log;
		public string name;

		public void Dispose()
		{
			log.Add(name);
		}
	}

	[Fact]
	public void ForEachWithIndexCountsAndDisposeAllRunsInOrderThenEmpties()
	{
		List<string> seen = new List<string>();
		// Indexes start at 0, so each item is paired with its position: a0, b1, c2.
		new[] { "a", "b", "c" }.ForEachWithIndex((item, index) => seen.Add(item + index));
		Assert.Equal(new[] { "a0", "b1", "c2" }, seen);

		List<string> disposed = new List<string>();
		IDisposableList list = new IDisposableList();
		list.Add(new Disposable { log = disposed, name = "first" });
		list.Add(new Disposable { log = disposed, name = "second" });
		list.DisposeAll();
		// The second DisposeAll logs nothing more, which shows the first call emptied the list
		// after disposing its items in the order they were added.
		list.DisposeAll();
		Assert.Equal(new[] { "first", "second" }, disposed);
	}

	[Fact]
	public void EnqueueGoesAboveOrBelowEveryPrioritySeen()
	{
		PriorityQueue<string> queue = new PriorityQueue<string>();
		queue.Enqueue("default");
		queue.Enqueue("top", PriorityQueueType.Highest);
		queue.Enqueue("given", 5000);
		queue.Enqueue("above", PriorityQueueType.Highest);
		queue.Enqueue("below", PriorityQueueType.Lowest);

		List<int> priorities = new List<int>();
		foreach (PriorityQueue<string>.QueuedData<string> entry in (IEnumerable)Scene.Field(queue, "mList"))
			priorities.Add(entry.iPriority);
		// Expected trace: "default" gets -1, the first Highest gets 1001, "given" keeps 5000, the
		// next Highest goes one above that to 5001, and Lowest goes one below -1 to -2; the
		// entries are read in insertion order.
		Assert.Equal(new[] { -1, 1001, 5000, 5001, -2 }, priorities);
	}

	[Fact]
	public void ObjectUtilsDestroysAtTheEndOfTheFrameOutsideTheEditor()
	{
		GameObject go = new GameObject("Doomed");
		// Outside the editor, DestroyImmediate is expected to wait until the frame ends: the
		// object is still alive until the step.
		ObjectUtils.DestroyImmediate(go);
		Assert.True(go);
		EngineHost.Step(0.02f);
		Assert.False(go);
	}
}
