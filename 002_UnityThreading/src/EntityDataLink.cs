/// <summary>
/// An entity's live figures.
/// </summary>
public interface EntityDataLink
{
	float currentHealth { get; }
}
