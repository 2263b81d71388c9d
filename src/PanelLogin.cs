using UnityEngine;

/// <summary>
/// The login scene's form under LoginUIRoot: the typed login name and password log in, or register a
/// new account. CB_SynPlayer hides the form once a login succeeds; a refused one leaves it up.
/// </summary>
public class PanelLogin : MonoBehaviour
{
	public UIInput inputLoginName;
	public UIInput inputPassword;
	public GOButton buttonLogin;
	public GOButton buttonRegister;

	void Awake()
	{
		buttonLogin.onButtonClick = OnLoginClick;
		buttonRegister.onButtonClick = OnRegisterClick;
	}

	// Main sends the login with the typed account on its next update.
	void OnLoginClick()
	{
		TakeTypedAccount();
		Main.StartLogin = true;
	}

	void OnRegisterClick()
	{
		TakeTypedAccount();
		Main.RegisterAccount();
	}

	void TakeTypedAccount()
	{
		Main.gGlobal.m_LoginName = inputLoginName.text;
		Main.gGlobal.m_Password = inputPassword.text;
	}
}
