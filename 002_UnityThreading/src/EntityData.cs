/// <summary>
/// The stats an entity is made with.
/// </summary>
public class EntityData
{
	public class Stat
	{
		public float value;
	}

	public Stat Health = new Stat();
}
