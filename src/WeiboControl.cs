using UnityEngine;

/// <summary>
/// Stand-in for the Weibo sign-in SDK wrapper (sign-in services are not rebuilt here): it never
/// signs in, so Main.weibologin stays 0 and the game logs in with its own accounts.
/// </summary>
public class WeiboControl
{
	public static WeiboControl sharedInstance = new WeiboControl();

	public void WeiboLogin()
	{
		Debug.Log("Weibo sign-in is not available");
	}

	public void WeiboLogout()
	{
		Debug.Log("Weibo sign-in is not available: nothing to sign out");
	}
}
