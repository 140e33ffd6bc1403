/// <summary>
/// List entry with Game Center and Facebook login buttons and a GServeManager reference, and
/// handlers named for OK, invite and login-state changes.
/// </summary>
public class LoginBroListItem : BroListItem
{
	public MutableButton gameCenterLoginButton;

	public MutableButton facebookLoginButton;

	private GServeManager gserveManager;

	private void Awake()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void OkPressed()
	{
	}

	private void InviteGameCenterPressed()
	{
	}

	private void IsLoggingInChanged()
	{
	}

	private void UpdateGameCenterButton()
	{
	}

	private void UpdateFacebookButton()
	{
	}
}
