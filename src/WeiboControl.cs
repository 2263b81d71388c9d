/// <summary>
/// Sign-in through Weibo. Stand-in for the SDK wrapper: it never signs in.
/// </summary>
public class WeiboControl
{
	public static WeiboControl sharedInstance = new WeiboControl();

	public void WeiboLogin()
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	public void WeiboLogout()
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}
}
