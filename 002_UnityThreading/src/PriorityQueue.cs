using UnityEngine;
using System.Collections.Generic;

public class PriorityQueue<T>
{
	/// <summary>
	/// The bounds start at 0..1000 and widen whenever a priority outside them is added.
	/// </summary>
	private int LowestPriority = 0;
	private int HighestPriority = 1000;
	
	private List<QueuedData<T>> mList;
	
	public PriorityQueue() {
		mList = new List<QueuedData<T>>();
	}
	
	public class QueuedData<TD>
	{
		public TD data;
		public int iPriority;
	}
	
	public void Enqueue(T element)
	{
		Enqueue (element, PriorityQueueType.Lowest);
	}
	
	public void Enqueue(T element, PriorityQueueType pt)
	{
		switch(pt)
		{
		// Highest goes above every priority seen so far. From a fresh queue it uses 1001, and the
		// next Highest uses 1002. Lowest goes below in the same way.
		case PriorityQueueType.Highest:
			this.Enqueue(element, this.HighestPriority + 1);
			break;
		case PriorityQueueType.Lowest:
			this.Enqueue(element, this.LowestPriority - 1);
			break;
		}
	}
	
	public void Enqueue(T element, int iPriority)
	{
		QueuedData<T> queuedData = new QueuedData<T>();
		queuedData.data = element;
		queuedData.iPriority = iPriority;
		
		if (iPriority > HighestPriority)
		{
			HighestPriority = iPriority;
		}
		
		if (iPriority < LowestPriority)
		{
			LowestPriority = iPriority;
		}
		
		// Entries are stored unsorted, in insertion order.
		mList.Add( queuedData );
	}
}
