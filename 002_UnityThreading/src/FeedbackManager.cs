using System.Collections.Generic;

/// <summary>
/// Keeps the feedback the player has given.
/// </summary>
public class FeedbackManager
{
	private static FeedbackManager instance;

	private List<string> feedback = new List<string>();

	public static FeedbackManager Instance
	{
		get
		{
			if (instance == null)
				instance = new FeedbackManager();
			return instance;
		}
	}

	public void Clear()
	{
		feedback.Clear();
	}
}
