/*
 * Handles the server's account and login replies. The base class's Process decodes each incoming
 * packet and calls one of the CB_ overrides here. These overrides update shared state on
 * Main.gGlobal and drive the UI through Main's waiting panel and pop-up box. CB_LoginResult
 * records the outcome and then either shows a localized error, flags the player as logged in or
 * asks the socket to reconnect. CB_SynPlayer replaces the global player and swaps the login UI for
 * the MainMenu level. CB_CreateAccountResult handles registration replies, and CB_ReciveMessage
 * fills the two horseLight message lists.
 */
using UnityEngine;
using System.Collections.Generic;

 using Dradenia.Network;

	
public class MessageService : MessageService_Client
{
	/// <summary>
	/// Values are the ushort codes the server sends. CB_LoginResult casts the raw value straight to
	/// this enum, so a code outside 0–15 still casts and lands in the default branch.
	/// </summary>
	public enum LoginResultEnum : ushort
	{
		LOGIN_SUCCESSED					= 0,
		LOGIN_SUCCESSED_NEED_KICK		= 1, //!登录成功需要顶掉另外一个号 Server要广播一个
		LOGIN_FAILED_WRONG_PASSWORD		= 2, //!用户密码错误
		LOGIN_FAILED_ACC_NOT_EXISTS		= 3, //!账户不存在
		LOGIN_FAILED_ANTIHACK_TIMEOUT	= 4, //!登录超时(反外挂)
		LOGIN_WAITING_CHANGESTATE		= 5, //! 等待ChangeState
		LOGIN_VERSION_WRONG				= 6, //! 版本不正确
		LOGIN_ANTIHACKING				= 7, //! 正在反外挂
		LOGIN_FAILED_KICKED				= 8, //! 账号被gm封停
		LOGIN_REACTIVATE_ACCOUNT		= 9, //! 账号需要激活，提示用户进行激活操作
		LOGIN_REACTIVATE_SUCCESSED		= 10, //! 激活账号成功
		LOGIN_REACTIVATE_FAILED			= 11, //! 激活账号失败
		LOGIN_SESSION_INVALID			= 12, //! 客户端Session丢失，需要重新登录
		LOGIN_OFFLINE_CACHE_MISSING     = 13, //! 登录失败
        LOGIN_OLD_SESSION               = 14, //!存在旧的sessionid，需要用旧id重连
		LOGIN_FAILED_BANNED				= 15, //!账号被gm封停
	}

	public MessageService()
	{
	}

	public override void CB_LoginResult(ushort loginResult)
	{
		Logger.LogMessage("CB_LoginResult");
		// The result is kept in gGlobal.gLoginResult even for codes that no branch below handles.
		Main.gGlobal.gLoginResult = (LoginResultEnum)loginResult;
		switch (Main.gGlobal.gLoginResult)
		{
			case LoginResultEnum.LOGIN_FAILED_ACC_NOT_EXISTS://账户不存在
				Main.HideWaitingPanel();
				// A weibologin value above zero sends an unknown account into automatic
				// registration, with the waiting panel shown again, instead of the plain failure
				// pop-up.
				if(Main.weibologin > 0)
				{
					Logger.LogMessage("FB or Weibo Account Not Exists");
					Main.ShowWaitingPanel(5);
					Main.RegisterAccount();
				}
				else
				{
					Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_LOGIN_FAIL"),0,null);
				}
				break;
			case LoginResultEnum.LOGIN_FAILED_WRONG_PASSWORD: //!用户密码错误
				Main.HideWaitingPanel();
				Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_LOGIN_FAIL"),0,null);
				break;
			case LoginResultEnum.LOGIN_SUCCESSED_NEED_KICK://！登录成功需要顶掉另外一个号 Server要广播一个顶掉其他号
				Main.HideWaitingPanel();
				Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_LOGIN_KICK"),0,null);
				break;
			// This branch only sets Player.hadLoginSuccess. The waiting panel stays up, and the
			// switch to MainMenu happens in CB_SynPlayer.
			case LoginResultEnum.LOGIN_SUCCESSED:
				if(!Player.hadLoginSuccess)
				{
					Player.hadLoginSuccess = true;
				}
				break;
			case LoginResultEnum.LOGIN_OLD_SESSION:
				// An old session makes the socket reconnect instead of showing a message, and the
				// waiting panel is not hidden here.
				Main.gGlobal.gSocketTCP.ReconnectServer();
				break;
            case LoginResultEnum.LOGIN_FAILED_BANNED:
                Main.HideWaitingPanel();
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_LOGIN_ACCOUNT_BANNED"), 0, null);
                break;
			// Codes 4 to 13 and anything above 15 are only logged, and the waiting panel is left
			// as it is.
			default:
				Logger.LogMessage("CB_LoginResult:" + loginResult);
				break;
		}
	}


	public override void CB_SynPlayer(NetObject player, uint iServerTime)
	{
		// The cast relies on Process having built a Player from the class id sent with the packet.
		// CopyMapFromOtherPlayer must run before the global is overwritten, because afterwards the
		// previous player object is no longer reachable through gGlobal.
		Player syncedPlayer = (Player)player;
		syncedPlayer.CopyMapFromOtherPlayer(Main.gGlobal.gPlayer);
		Main.gGlobal.gPlayer = syncedPlayer;
		Main.SetServerTime(iServerTime);
		Main.HideWaitingPanel();
		
		// The login UI is hidden and MainMenu is loaded additively only while LoginUIRoot still
		// exists in the scene. Later syncs only update the player and the server time.
		GameObject loginUIRoot = GameObject.Find("LoginUIRoot");
		if(loginUIRoot!=null)
		{
			loginUIRoot.SetActive(false);
			Application.LoadLevelAdditive("MainMenu");
			Main.HideWaitingPanel();
		}
	}

	public override void CB_CreateAccountResult(uint acctID, byte result, byte acctType)
	{
		// Every create-account reply returns the client to InConnect and clears NeedToLogin before
		// the result is examined.
		Main.gPlayerStatus = PlayerStatusEnum.InConnect;
		Main.gGlobal.gSocketTCP.NeedToLogin = false;
		Main.HideWaitingPanel();

		switch ((global::CommonEnum.CreateAccountResultEnum)result)
		{
			case global::CommonEnum.CreateAccountResultEnum.CREATE_ACCT_NIL:
				Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_CREATE_FAIL"),0,null);
				break;
			case global::CommonEnum.CreateAccountResultEnum.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS://账户名已存在
				Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_REGISTER_MESSAGE_3"),0,null);
				if(Main.weibologin > 0)
				{
					WeiboControl.sharedInstance.WeiboLogout();
				}

				break;
			case global::CommonEnum.CreateAccountResultEnum.CREATE_ACCT_NICKNAME_ALREADY_EXISTS: //昵称
				Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_CREATE_FAIL"),0,null);
				break;
			case global::CommonEnum.CreateAccountResultEnum.CREATE_ACCT_SUCCESS://成功
				Logger.LogMessage("create account success");
				Main.StartLogin = true;
				// Credentials are saved under rtpLogin and rtpPwd only for normal accounts. For
				// weibologin accounts both keys are blanked, and Save runs in either case.
				if(Main.weibologin == 0)
				{
					PlayerPrefs.SetString("rtpLogin", Main.gGlobal.m_LoginName);
					PlayerPrefs.SetString("rtpPwd", Main.gGlobal.m_Password);
				}
				else
				{
					PlayerPrefs.SetString("rtpLogin", string.Empty);
					PlayerPrefs.SetString("rtpPwd", string.Empty);
				}
				PlayerPrefs.Save();
				break;
			case global::CommonEnum.CreateAccountResultEnum.CREATE_ACCT_NO_INVITER://没有此邀请码的邀请者
				Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_NO_INVIRER"),0,null);
				break;
			// Unlisted results do nothing beyond the state reset and the hidden panel above.
			default:
				break;
		}
	}

	public override void CB_Logout(bool bLogout)
	{
		Logger.LogMessage("CB_Logout...");
		if (bLogout)
		{
			// Only a true flag shows the kick message, and KEEPALIVE_FAIL_KICK_TO_LOGIN is passed
			// as the box index.
			Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_RELOGIN_KICK"),(int) Main.BoxIndex.KEEPALIVE_FAIL_KICK_TO_LOGIN,null);
		}
	}

	public override void CB_ReciveMessage(System.Collections.Generic.List<string> text, System.Collections.Generic.List<ushort> messageType)
	{
		// The lists are parallel, so text[i] has type messageType[i]. A null list or a length
		// mismatch drops the whole batch.
		if(text==null || messageType == null || text.Count!=messageType.Count)
		{
			return;
		}
		for(int i=0;i<messageType.Count;i++)
		{
			// Type 0 clears both lists and starts the loop list with this text; type 1 appends to
			// the loop list, and any other type appends to horseLightMsgList. For example, types
			// [1,0,2] leave only the second text in the loop list and the third text in the other
			// list.
			if (messageType[i] == 0)
			{
				Main.gGlobal.horseLightMsgListLoop.Clear();
				Main.gGlobal.horseLightMsgList.Clear();

				Main.gGlobal.horseLightMsgListLoop.Add(text[i]);
			}
			else if(messageType[i] == 1)
				Main.gGlobal.horseLightMsgListLoop.Add(text[i]);
			else
				Main.gGlobal.horseLightMsgList.Add(text[i]);
		}
	}
}
