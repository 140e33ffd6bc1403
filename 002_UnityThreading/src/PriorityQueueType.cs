/// <summary>
/// Three priority levels; Highest has value zero and Lowest value two.
/// </summary>
public enum PriorityQueueType
{
	Highest,
	Middle,
	Lowest
}
