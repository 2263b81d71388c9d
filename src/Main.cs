using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The script on the login scene's GameObject "Main": owns the global state every other class
/// reaches through its static members.
/// </summary>
public class Main : MonoBehaviour
{
	public enum BoxIndex
	{
		// Kept apart from the Common.PopUpBoxMode values.
		KEEPALIVE_FAIL_KICK_TO_LOGIN = 100,
	}

	public static Main instance;

	public static Global gGlobal;
	public static UIManager gUIManager;
	public static ImageManager gImgManager;
	public static MusicControl gMusicControl;
	public static AudioSource soundSource;

	public static GameObject currentPanel;

	public static PlayerStatusEnum gPlayerStatus;
	public static string ServerName;
	public static int weibologin;
	public static bool StartLogin;
	public static bool isNoGuildPopupWait;

	public static bool csvAB;
	public static bool DownloadCSVFinish;
	public static List<AssetBundle> csvBundles = new List<AssetBundle>();

	// Server time minus local time, set by SetServerTime.
	static TimeSpan m_ServerTimeOffset = TimeSpan.Zero;

	/// <summary>
	/// Always the same object as gGlobal.gPlayer.
	/// </summary>
	public static Player gPlayer
	{
		get { return gGlobal.gPlayer; }
	}

	// TODO: The start: Main, the protocol, the game server stand-in, log in and register

	public static void ShowPopUpBox(string msg, int mode = 0, System.Action callback = null)
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	public static void ShowPopUpBox2Button(string msg, int mode, bool blur, System.Action okCallback, System.Action cancelCallback)
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	public void PluginShowPopUpBox(string msg)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public static void ShowWaitingPanel(int seconds, string msg = "")
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	public static void HideWaitingPanel()
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	public static void RegisterAccount()
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	/// <summary>
	/// serverTime is in Unix seconds; CurrentDateTime then runs on from it in local time.
	/// </summary>
	public static void SetServerTime(uint serverTime)
	{
		DateTime server = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(serverTime).ToLocalTime();
		m_ServerTimeOffset = server - DateTime.Now;
	}

	public static DateTime CurrentDateTime()
	{
		return DateTime.Now + m_ServerTimeOffset;
	}

	/// <summary>
	/// Example: 3725 gives "01:02:05". Hours are not wrapped at 24.
	/// </summary>
	public static string SecondToTimeString(uint seconds)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, (seconds / 60) % 60, seconds % 60);
	}

	/// <summary>
	/// Sets the children of root, down to depth levels below it, active or inactive; root itself
	/// is left as it is.
	/// </summary>
	public static void RecurSetActive(GameObject root, bool active, int depth)
	{
		if (root == null || depth <= 0)
			return;
		foreach (Transform child in root.transform)
		{
			child.gameObject.SetActive(active);
			RecurSetActive(child.gameObject, active, depth - 1);
		}
	}

	public static void StackItemGet(int animType, uint itemID, uint count)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public static void CardGet(uint partnerID, uint itemID)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public static void ShowLevelupBox()
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public static void ShowIntensifyResultPanel(SingleCard card, UpgradeInfo orgInfo, UpgradeInfo lastInfo, bool greatSuccess, bool awake)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public static void HideIntensifyResultPanel()
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public static void ShowShareBox(int rewardID)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public static void ShowCompositeResultPanel(uint resultType, uint resultID)
	{
		// TODO: Composite, challenges and the battle replay
	}

	public static void playSound(string path)
	{
		// TODO: Composite, challenges and the battle replay
	}

	public static void SetChapterCompleteAnim(uint chapterID, uint partnerID, uint itemID)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public static void SetStrongEnemyAnim(uint enemyID, uint level)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public static bool IsMusicMute()
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
		return false;
	}

	public static void SetMusicMute(bool mute)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public static bool IsSoundMute()
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
		return false;
	}

	public static void SetSoundMute(bool mute)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public static bool IsAwakeEffectOff()
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
		return false;
	}

	public static void SetAwakeEffectOff(bool off)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}
}
