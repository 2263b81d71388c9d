using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dradenia.Network;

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

	// The login scene, loaded again when the server kicks the player out.
	public const string LOGIN_SCENE = "Login";

	// Pop-ups and the waiting panel of the login scene; each label is kept under its box.
	public GameObject popUpBox;
	public UILabel popUpBoxLabel;
	public GameObject popUpBox2Button;
	public UILabel popUpBox2ButtonLabel;
	public GameObject panelWait;
	public UILabel panelWaitLabel;

	int m_PopUpMode;
	System.Action m_PopUpCallback;
	System.Action m_PopUpOkCallback;
	System.Action m_PopUpCancelCallback;
	// Set at start when PlayerPrefs holds a remembered login; only then the client logs in by itself.
	bool m_AutoLogin;

	void Awake()
	{
		instance = this;
		new Global();
		gUIManager = new UIManager();
		gImgManager = new ImageManager();
		soundSource = gameObject.AddComponent<AudioSource>();
		soundSource.mute = IsSoundMute();
		gGlobal.m_LoginName = PlayerPrefs.GetString("rtpLogin");
		gGlobal.m_Password = PlayerPrefs.GetString("rtpPwd");
		m_AutoLogin = !string.IsNullOrEmpty(gGlobal.m_LoginName);

		popUpBoxLabel.transform.parent = popUpBox.transform;
		popUpBox2ButtonLabel.transform.parent = popUpBox2Button.transform;
		panelWaitLabel.transform.parent = panelWait.transform;
		popUpBox.SetActive(false);
		popUpBox2Button.SetActive(false);
		panelWait.SetActive(false);
		gUIManager.panelWait = panelWait;
	}

	void Start()
	{
		StartCoroutine(ConnectServer());
	}

	/// <summary>
	/// Reads the server list (one server a line: ID,HostName,Host,Port[|Port…],state), then
	/// connects to the first server. Update logs in once the key has arrived.
	/// </summary>
	IEnumerator ConnectServer()
	{
		WWW www = new WWW(Common.serverListURL);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("Server list: " + www.error);
			yield break;
		}
		foreach (string line in www.text.Split('\n'))
		{
			string[] cells = line.Trim().Split(',');
			if (cells.Length < 5)
				continue;
			ServerList server = new ServerList();
			server.ID = cells[0];
			server.HostName = cells[1];
			server.Host = cells[2];
			string[] ports = cells[3].Split('|');
			server.Port = new int[ports.Length];
			for (int i = 0; i < ports.Length; ++i)
				server.Port[i] = int.Parse(ports[i]);
			server.state = int.Parse(cells[4]);
			gGlobal.gServerList[server.HostName] = server;
			if (ServerName == null)
				ServerName = server.HostName;
		}
		ServerList chosen;
		if (ServerName == null || !gGlobal.gServerList.TryGetValue(ServerName, out chosen))
		{
			Debug.LogError("Server list is empty");
			yield break;
		}
		try
		{
			gGlobal.gSocketTCP.Connect(chosen.Host, chosen.Port[0]);
		}
		catch (System.Net.Sockets.SocketException e)
		{
			Debug.LogError("Connect " + chosen.Host + ": " + e.Message);
		}
	}

	void Update()
	{
		LocalRPCManager.GetInstance().ExecutePacketBuff();
		if (gGlobal.gSocketTCP.aesReady)
			TryLogin();
		gPlayer.Update();
		// The main menu's panels exist once CB_SynPlayer has loaded the MainMenu scene.
		if (!gUIManager.InitFinish)
			gUIManager.InitMenu();
		gUIManager.Update();
	}

	// Logs in with the remembered account once, after registering or a tap on the login form, and
	// again after a reconnect.
	void TryLogin()
	{
		SocketTCP socket = gGlobal.gSocketTCP;
		if (StartLogin || socket.NeedToLogin)
		{
			bool reconnect = socket.NeedToLogin;
			StartLogin = false;
			socket.NeedToLogin = false;
			SendLogin(reconnect);
		}
		else if (m_AutoLogin)
		{
			SendLogin(false);
		}
	}

	void SendLogin(bool reconnect)
	{
		m_AutoLogin = false;
		gPlayerStatus = PlayerStatusEnum.InLogin;
		ShowWaitingPanel(5);
		gGlobal.gMessageService.StartLogin(0, gGlobal.m_LoginName, gGlobal.m_Password, reconnect, (byte)weibologin);
	}

	public static void ShowPopUpBox(string msg, int mode = 0, System.Action callback = null)
	{
		instance.m_PopUpMode = mode;
		instance.m_PopUpCallback = callback;
		instance.popUpBoxLabel.text = msg;
		instance.popUpBox.SetActive(true);
	}

	public static void ShowPopUpBox2Button(string msg, int mode, bool blur, System.Action okCallback, System.Action cancelCallback)
	{
		instance.m_PopUpMode = mode;
		instance.m_PopUpOkCallback = okCallback;
		instance.m_PopUpCancelCallback = cancelCallback;
		instance.popUpBox2ButtonLabel.text = msg;
		instance.popUpBox2Button.SetActive(true);
	}

	// The OK button of the one-button pop-up.
	void OnPopUpBoxOK()
	{
		popUpBox.SetActive(false);
		if (m_PopUpCallback != null)
			m_PopUpCallback();
		if (m_PopUpMode == (int)BoxIndex.KEEPALIVE_FAIL_KICK_TO_LOGIN)
		{
			gGlobal.gSocketTCP.Close();
			gPlayer.Reset();
			gUIManager.Reset();
			Application.LoadLevel(LOGIN_SCENE);
		}
	}

	// The two buttons of the two-button pop-up. The confirmed mode says what goes on.
	void OnPopUpBox2ButtonOK()
	{
		popUpBox2Button.SetActive(false);
		switch (m_PopUpMode)
		{
			case Common.PopUpBoxMode.ENHANCE:
			case Common.PopUpBoxMode.REINCARNATION:
			case Common.PopUpBoxMode.AWAKE:
				gUIManager.panelIntensity.enhance();
				break;
			case (int)PopupMessageReason.STOP_WAR_TIME_OVERFLOW:
				gPlayer.UseItem(gPlayer.targetChargeShopItemID);
				break;
		}
		if (m_PopUpOkCallback != null)
			m_PopUpOkCallback();
	}

	void OnPopUpBox2ButtonCancel()
	{
		popUpBox2Button.SetActive(false);
		if (m_PopUpCancelCallback != null)
			m_PopUpCancelCallback();
	}

	public void PluginShowPopUpBox(string msg)
	{
		HideWaitingPanel();
		ShowPopUpBox(msg);
	}

	// The payment plug-in answers PurchaseItem with this message: the order id, empty when unpaid.
	void CB_TxpayIAP(string result)
	{
		TxpayControl.sharedInstance.HandleTxpayIAPReply(result);
	}

	/// <summary>
	/// Shows the waiting panel; it hides itself after the given seconds if no reply hid it first.
	/// </summary>
	public static void ShowWaitingPanel(int seconds, string msg = "")
	{
		instance.panelWaitLabel.text = msg;
		instance.panelWait.SetActive(true);
		instance.CancelInvoke("WaitingTimeOut");
		instance.Invoke("WaitingTimeOut", seconds);
	}

	void WaitingTimeOut()
	{
		HideWaitingPanel();
	}

	public static void HideWaitingPanel()
	{
		instance.panelWait.SetActive(false);
	}

	/// <summary>
	/// Registers the account typed in (gGlobal.m_LoginName, m_Password); its login name is also
	/// the first nickname. A successful reply sets StartLogin.
	/// </summary>
	public static void RegisterAccount()
	{
		ShowWaitingPanel(5);
		gGlobal.gMessageService.RegisterAccount(gGlobal.m_LoginName, gGlobal.m_Password, gGlobal.m_LoginName, 0, (byte)weibologin, string.Empty, 0);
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
		ShowPopup(ref gUIManager.panelPopupGetItemAnimGO, ref gUIManager.panelPopupGetItemAnim).Add(animType, itemID, count);
	}

	public static void CardGet(uint partnerID, uint itemID)
	{
		ShowPopup(ref gUIManager.panelPopupCardGetAnimGO, ref gUIManager.panelPopupCardGetAnim).Add(partnerID, itemID);
	}

	public static void ShowLevelupBox()
	{
		ShowPopup(ref gUIManager.panelLevelupGO, ref gUIManager.panelLevelup).RefreshMenu();
	}

	// The pop-ups the scene does not hold are made from Prefab/UI/<type> on first use, under the pop-up wrapper.
	static T ShowPopup<T>(ref GameObject go, ref T panel) where T : Component
	{
		if (panel == null)
		{
			go = (GameObject)Instantiate(Resources.Load("Prefab/UI/" + typeof(T).Name));
			if (gUIManager.panelAllPopupGO != null)
				go.transform.parent = gUIManager.panelAllPopupGO.transform;
			panel = go.GetComponent<T>();
		}
		go.SetActive(true);
		return panel;
	}

	/// <summary>
	/// The result screen of an enhance (type 0), star-up (1: the partner changed to its
	/// reincarnation) or awake (2).
	/// </summary>
	public static void ShowIntensifyResultPanel(SingleCard card, UpgradeInfo orgInfo, UpgradeInfo lastInfo, bool greatSuccess, bool awake)
	{
		FindResultPanels();
		int type = awake ? 2 : (orgInfo.partner_id != lastInfo.partner_id ? 1 : 0);
		gUIManager.panelIntensifyAnimGO.SetActive(true);
		gUIManager.panelIntensifyAnim.Play(type, card, orgInfo, lastInfo, greatSuccess);
	}

	public static void HideIntensifyResultPanel()
	{
		FindResultPanels();
		gUIManager.panelIntensifyAnimGO.SetActive(false);
		gUIManager.panelShareBoxGO.SetActive(false);
	}

	public static void ShowShareBox(int rewardID)
	{
		FindResultPanels();
		gUIManager.panelShareBox.rewardID = rewardID;
		gUIManager.panelShareBoxGO.SetActive(true);
	}

	// The result screen and the share box sit in the main menu's pop-up wrapper.
	static void FindResultPanels()
	{
		if (gUIManager.panelIntensifyAnim != null)
			return;
		Transform pop = gUIManager.panelAllPopupGO.transform;
		gUIManager.panelIntensifyAnimGO = pop.Find("panelIntensifyAnimGO").gameObject;
		gUIManager.panelIntensifyAnim = gUIManager.panelIntensifyAnimGO.GetComponent<PanelIntensifyAnim>();
		gUIManager.panelShareBoxGO = pop.Find("panelShareBoxGO").gameObject;
		gUIManager.panelShareBox = gUIManager.panelShareBoxGO.GetComponent<PanelShare>();
	}

	public static void ShowCompositeResultPanel(uint resultType, uint resultID)
	{
		ShowPopup(ref gUIManager.panelCompositeAnimGO, ref gUIManager.panelCompositeAnim).Play(resultType, resultID);
	}

	// A sound effect from Resources (e.g. "Audio/rtp_sfx17"); the sound setting mutes soundSource.
	public static void playSound(string path)
	{
		soundSource.PlayOneShot(Resources.Load(path, typeof(AudioClip)) as AudioClip);
	}

	public static void SetChapterCompleteAnim(uint chapterID, uint partnerID, uint itemID)
	{
		ShowPopup(ref gUIManager.panelChapterCompleteAnimGO, ref gUIManager.panelChapterCompleteAnim).SetData(chapterID, partnerID, itemID);
	}

	public static void SetStrongEnemyAnim(uint enemyID, uint level)
	{
		ShowPopup(ref gUIManager.panelStrongEnemyAnimGO, ref gUIManager.panelStrongEnemyAnim).SetData(enemyID, level);
	}

	// The settings are kept in PlayerPrefs as 1 (on) or 0.
	const string PREF_MUSIC_MUTE = "musicMute", PREF_SOUND_MUTE = "soundMute", PREF_AWAKE_EFFECT_OFF = "awakeEffectOff";

	public static bool IsMusicMute()
	{
		return PlayerPrefs.GetInt(PREF_MUSIC_MUTE) == 1;
	}

	public static void SetMusicMute(bool mute)
	{
		PlayerPrefs.SetInt(PREF_MUSIC_MUTE, mute ? 1 : 0);
		if (gMusicControl != null)
			gMusicControl.musicSource.mute = mute;
	}

	public static bool IsSoundMute()
	{
		return PlayerPrefs.GetInt(PREF_SOUND_MUTE) == 1;
	}

	public static void SetSoundMute(bool mute)
	{
		PlayerPrefs.SetInt(PREF_SOUND_MUTE, mute ? 1 : 0);
		soundSource.mute = mute;
	}

	public static bool IsAwakeEffectOff()
	{
		return PlayerPrefs.GetInt(PREF_AWAKE_EFFECT_OFF) == 1;
	}

	public static void SetAwakeEffectOff(bool off)
	{
		PlayerPrefs.SetInt(PREF_AWAKE_EFFECT_OFF, off ? 1 : 0);
	}
}
