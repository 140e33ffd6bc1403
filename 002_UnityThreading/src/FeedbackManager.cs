using System.Collections.Generic;

/// <summary>
/// Keeps the feedback the player has given.
/// </summary>
public class FeedbackManager : SingletonClass<FeedbackManager>
{
	private List<string> feedback = new List<string>();

	public void Clear()
	{
		feedback.Clear();
	}
}
