/*
 * Runs a settings panel whose three checkboxes mirror Main's music, sound and awake-effect
 * toggles, and which also shows the account ID. Awake hooks each checkbox to its handler and sets
 * its starting state. Start fills the labels from the string table. OnEnable shows the account's
 * fullNameUID once a player account exists. A checked box means the feature is on, so each handler
 * passes the negated state to Main's mute or off setter.
 */
using UnityEngine;

public class PanelSystem : MonoBehaviour {
	public UILabel lblHeader = null;
	public UILabel lblSoundHeader = null;
	public UILabel lblMusicHeader = null;
	public UILabel lblAwakeEffectHeader = null;
	public UILabel lblAccountIDHeader = null;
	public UILabel lblAccountID = null;

	public UICheckbox cbMusic = null;
	public UILabel lblMusicON = null;
	public UILabel lblMusicOFF = null;
	public UICheckbox cbSound = null;
	public UILabel lblSoundON = null;
	public UILabel lblSoundOFF = null;
	public UICheckbox cbAwakeEffect = null;
	public UILabel lblAwakeEffectON = null;
	public UILabel lblAwakeEffectOFF = null;

	public UILabel lblConfirmButton = null;

	/// <summary>
	/// Zero means no account ID has been shown yet; OnEnable only loads the ID while this is still
	/// zero.
	/// </summary>
	private uint fullNameUID = 0;

	// Use this for initialization
	void Awake () {
		cbMusic.onStateChange = OnMusicStateChange;
		cbSound.onStateChange = OnSoundStateChange;
		cbAwakeEffect.onStateChange = OnAwakeEffectStateChange;

		// Each box shows the negation of Main's muted or off flag, so muted music gives an
		// unchecked box.
		cbMusic.isChecked = !Main.IsMusicMute ();
		cbSound.isChecked = !Main.IsSoundMute ();
		cbAwakeEffect.isChecked = !Main.IsAwakeEffectOff ();
	}

	// Use this for initialization
	void Start () {
		lblHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_HEADER" );
		lblSoundHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_SOUND_HEADER" );
		lblMusicHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_MUSIC_HEADER" );
		lblAwakeEffectHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_AWAKE_EFFECT_HEADER" );
		lblAccountIDHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_ACCOUNT_HEADER" );

		// The three ON/OFF label pairs share the same two string keys.
		lblMusicON.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_CHECK_BOX_ON" );
		lblMusicOFF.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_CHECK_BOX_OFF" );
		lblSoundON.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_CHECK_BOX_ON" );
		lblSoundOFF.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_CHECK_BOX_OFF" );

		lblConfirmButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_CONFIRM_BUTTON" );

		lblAwakeEffectON.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_CHECK_BOX_ON" );
		lblAwakeEffectOFF.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_SYSTEM_CHECK_BOX_OFF" );
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable() {
		// This runs on every activation. If the panel opens before the account exists, the ID is
		// loaded on a later enable.
		if ( Main.gPlayer != null && Main.gPlayer.gAccount != null && fullNameUID == 0 ) {
			SetFullNameUID( Main.gPlayer.gAccount.fullNameUID );
		}
	}

	public void OnMusicStateChange( bool state ) {
		// Checked means playing, so a checked box stores not muted.
		Main.SetMusicMute( !state );
	}

	public void OnSoundStateChange( bool state ) {
		Main.SetSoundMute( !state );
	}

	public void OnAwakeEffectStateChange( bool state ) {
		Main.SetAwakeEffectOff( !state );
	}

	void SetFullNameUID( uint uid ) {
		// The field and the label change together, so OnEnable's zero check matches what is on
		// screen.
		fullNameUID = uid;
		lblAccountID.text = fullNameUID.ToString();
	}
}
