/*
 * Replays a battle received as unit and turn records on an 18-cell board, nine cells per side,
 * drawing each unit as a squad of nine soldier sprites with shadows over its info panel.
 * InitBattleScene builds one CharAmry per unit and folds the turn records into attakQueueList,
 * mostly as pairs of an attacker entry followed by a damage entry with attacker -1, plus
 * standalone duel entries. Update counts down the static next_action_time; once it is zero and no
 * squad is walking and no banner or duel animation is playing, it pops one entry for
 * PerformAction, which adds new delay. Sides advance when their front column empties, and the
 * result panel opens once the queue is empty. CharAmry.RefreshArmyDisplay writes the same static
 * next_action_time and battleUnitPosDead, so a unit reaching zero HP resets the wait to half a
 * second and frees its board cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dradenia;
using Dradenia.Network;

public class BattleScene : MonoBehaviour {

	const int LEADER_SP_BONUS			= 30;
	const int MEMBER_SP_BONUS			= 15;
	const int MAX_BATTLEEFFECT 			= 12;
	/// <summary>
	/// Buff ids with a name colour: adding 10 turns the unit's name red, adding 11 cyan, and
	/// removing either turns it back to white.
	/// </summary>
	const int duelDebuffID 				= 10;
	const int angerDebuffID 				= 11;

	/// <summary>
	/// Soldier sprites per squad, laid out by ChangeArmyPostion as a 3x3 grid.
	/// </summary>
	public const int BATTLE_ENTITY_MAX  = 9;
	/// <summary>
	/// Board cells: positions 0-8 are the left side and 9-17 the mirrored right side; also the size
	/// of armys and battleUnits.
	/// </summary>
	public const int BATTLE_UNIT_MAX 	= 18;
	public const int ARMY_ENTITY_MAX 	= 10;
	/// <summary>
	/// Soldier grid spacing in pixels; each row down is also shifted sideways by entityDiffSlope,
	/// toward the middle of the board on both sides.
	/// </summary>
	const int 	entityDiffX				= 32;
	const int 	entityDiffY				= 32;
	const int 	entityDiffSlope			= 13;
	/// <summary>
	/// Distance a side advances when its front column empties; equals the spacing between board
	/// columns, e.g. -440 to -290.
	/// </summary>
	const int	posXDiff				= 150;
	/// <summary>
	/// Pixel x,y of each board cell. Left side: columns x -440, -290, -140 (cells 0-2, 3-5, 6-8)
	/// with rows y 10, -120, -250; the right side mirrors it at 380, 230, 80, so cells 6-8 and
	/// 15-17 are the front columns facing each other. pixelPosToArrayIndex maps a position back to
	/// a row here.
	/// </summary>
	static int[,] armyBoardPos = new int[,]{{-440, 10}, {-440, -120}, {-440, -250}, {-290, 10}, {-290, -120}, {-290, -250}, {-140, 10}, {-140, -120}, {-140, -250},
		{ 380, 10}, { 380, -120}, { 380, -250}, { 230, 10}, { 230, -120}, { 230, -250}, {  80, 10}, {  80, -120}, {  80, -250},};

	// BattleTestString
	public int testHitEffect = 2;
	string[] battleEffectTestString = new string[]{"effect004_sparkP", "effect003_arrowsP", "effect008_hit2P", "effect005_lighteningP", "effect006_posionP", "effect007_healP", "effect001_hitP", "effect009_lanceAtkP", "effect010_fireP", "effect011_heal2P", "effect012_waterP", "effect013_fireSparkP"};
	string battleTestBuff = "buff001_p";

	/// <summary>
	/// Info panels kept across battles and created lazily from a prefab by InitBattleScene; slot i
	/// belongs to armys[i].
	/// </summary>
	public UnitInfoPanel[] battleUnits = new UnitInfoPanel[BATTLE_UNIT_MAX];
	public UILabel selfNameLabel;
	public UILabel targetNameLabel;
	public UILabel turnNum;
	public UILabel turnName;

	public GameObject panelBattleResultGO;
	public PanelBattleResult panelBattleResult;

	public GameObject panelBattle1On1Single;
	public GameObject panelBattle1On1Both;
	public PanelBattle1on1Both panelBattle1On1BothClass;

	public GameObject panelBattleStarting;
	public PanelBattleLoadingAni panelBattleStartingClass;
	public UILabel startingNameLeft;
	public UILabel startingNameRight;

	public UITexture bgMap;
	
	/// <summary>
	/// Set once the result panel is open, so Update opens it only once.
	/// </summary>
	public bool resultShown;
	/// <summary>
	/// First captain found on each side; used for the leader portraits and passed to the result
	/// panel.
	/// </summary>
	private BattleUnit leaderLeft;
	private BattleUnit leaderRight;

	/// <summary>
	/// Arguments of the last InitBattleScene call, kept so Replay can rebuild the same battle.
	/// </summary>
	private byte			curBattleType;
	private NetGroup		curbattleUnitData;
	private NetGroup		curbattleTurnData;
	private string 			curtargetName;
	private string 			curtargetGuildName;
	public	BattleResult	curbattleResult;
	/// <summary>
	/// Sprite-name stems indexed by ARMY_TYPE, e.g. ARMY_TYPE_RIDER gives names such as
	/// rider_walk01.
	/// </summary>
	private string[]		amryfilesPrefix = new string[]{"knife", "lancer", "rider", "arrow"};

	/// <summary>
	/// Once true, ArmyIsMovingOrAniPlaying always reports busy, so Update stops popping entries;
	/// InitBattleScene clears it.
	/// </summary>
	public bool stopBattle;

	
	public UITexture selfOutlook;
	public UITexture selfOutlookShadow;
	public UITexture targetOutlook;
	public UITexture targetOutlookShadow;

	public GameObject	fisrtRoundSkillLeft;
	public Animation	fisrtRoundSkillLeftAni;
	public UITexture	firstRoundSkillLeftPic;
	public UILabel		firstRoundSkillLeftCharName;
	public UILabel		firstRoundSkillLeftTitle;
	public UILabel		firstRoundSkillLeftDesc;
	public UISprite		firstRoundSkillLeftSprite;

	public GameObject	fisrtRoundSkillRight;
	public Animation	fisrtRoundSkillRightAni;
	public UITexture	firstRoundSkillRightPic;
	public UILabel		firstRoundSkillRightCharName;
	public UILabel		firstRoundSkillRightTitle;
	public UILabel		firstRoundSkillRightDesc;

	public GameObject	fisrtRoundSkillBothLeft;
	public Animation	fisrtRoundSkillBothLeftAni;
	public UITexture	firstRoundSkillBothLeftPic;
	public UILabel		firstRoundSkillBothLeftCharName;
	public UILabel		firstRoundSkillBothLeftTitle;
	public UILabel		firstRoundSkillBothLeftDesc;

	public GameObject	fisrtRoundSkillBothRight;
	public Animation	fisrtRoundSkillBothRightAni;
	public UITexture	firstRoundSkillBothRightPic;
	public UILabel		firstRoundSkillBothRightCharName;
	public UILabel		firstRoundSkillBothRightTitle;
	public UILabel		firstRoundSkillBothRightDesc;

	/// <summary>
	/// Nonzero when a helper joins; PerformAction then can show the helper's portrait in the skill
	/// banners.
	/// </summary>
	public uint helperUID;
	public uint helperCharacterID;

	/// <summary>
	/// Incremented for every performed entry, including duel entries and the second pass of a
	/// re-queued skill entry.
	/// </summary>
	public int	round;
	
	public GameObject panelBattle;
	

	/// <summary>
	/// Seconds left before Update may perform the next entry; static because
	/// CharAmry.RefreshArmyDisplay also sets it when a unit dies. Update acts only when it is
	/// exactly zero.
	/// </summary>
	public static float next_action_time;
	/// <summary>
	/// Board cells used by the parameterless InitBattleScene for its ten test squads.
	/// </summary>
	private int[]			formationList = new int[]{0, 2, 7, 12, 14, 5, 3, 10, 15, 17};
	/// <summary>
	/// Per board cell, true when no living unit is headed there; cells with no unit count as dead.
	/// MoveArmy reads the front columns from it.
	/// </summary>
	public static bool[] 	battleUnitPosDead = new bool[BATTLE_UNIT_MAX];

	/// <summary>
	/// Pending replay entries, consumed from index 0 by Update; PerformAction can put an entry back
	/// at index 0.
	/// </summary>
	public List<attackQueue> attakQueueList;
	//array for BattleUnit (current support only unit count equals 10)
	public CharAmry[] armys;

	/// <summary>
	/// Order matches amryfilesPrefix; MAX_ARMY_TYPE bounds the valid values.
	/// </summary>
	public enum ARMY_TYPE {
		ARMY_TYPE_SWORD		= 0,
		ARMY_TYPE_LANCE,
		ARMY_TYPE_RIDER,
		ARMY_TYPE_ARROW,
		MAX_ARMY_TYPE,
	};

	/// <summary>
	/// One replay step. attacker is an index into armys; -1 marks a damage entry whose lists
	/// defensers, hurtNum, defensersSPChange and the buff lists line up by position; nonzero duel
	/// ids mark a duel entry; BATTLE_UNIT_MAX*2 marks a skill entry re-queued for its hit effects.
	/// </summary>
	public class attackQueue {
		public int attacker;
		public int attackerAction;
		public int attackerSkill;
		public int attackerSPChange;
		public uint attackerBuffAdd;
		public uint attackerBuffRemove;

		public List<int> defensersSPChange;
		public List<int> defensers;
		public List<uint> defensersBuffAdd;
		public List<uint> defensersBuffRemove;
		/// <summary>
		/// Change to each defender's HP: negative damages and shakes the squad, positive heals, and
		/// the result is clamped to 0..maxHP.
		/// </summary>
		public List<int> hurtNum;

		public int turnNum;

		/// <summary>
		/// When false the attacker plays no attack animation and its defenders get no hit effect.
		/// </summary>
		public bool atkAction;
		// Set on a first-round skill whose banner was shown paired with an earlier one.
		public bool bannerShown;

		/// <summary>
		/// Set for the attack part of a duel record; a positive attackerSPChange then plays the
		/// heal effect on the attacker.
		/// </summary>
		public bool duelAction;
		public int duelLeftID;
		public int duelRightID;
		public bool leftWin;

		public attackQueue() {
			attacker = 0;
			attackerAction = 0;
			attackerSkill = 0;
			defensers = new List<int>();
			hurtNum = new List<int>();
			defensersSPChange = new List<int>();
			defensersBuffAdd = new List<uint>();
			defensersBuffRemove = new List<uint>();
			// Matches the turn label InitBattleScene shows before any entry runs.
			turnNum = 40;

			duelLeftID = 0;
			duelRightID = 0;
			leftWin = true;

			atkAction = true;
			duelAction = false;
		}
			
	};
	/// <summary>
	/// One unit's squad: nine soldier entities and their shadows, whose objects come from the
	/// unit's info panel, plus HP, SP and a current and a target board position that Update walks
	/// between.
	/// </summary>
	public class CharAmry {
		public Entity[] entitys;		// 角色部队
		public Entity[] shadows;		// 角色阴影
		public int armyPosX;
		public int armyPosY;

		public GameObject fontObject;
		public TextMesh number;	
		public int curHP;
		public int maxHP;
		public int curSP;
		public int maxSP;

		public UnitInfoPanel infoPanel;

		/// <summary>
		/// Target position; differs from armyPos only while the squad is walking.
		/// </summary>
		public int armyDesPosX;
		public int armyDesPosY;

		public float armyMoveDetlaTime;

		public BattleUnit pBattleUnit;

		/// <summary>
		/// At most one buff effect object at a time; replaced when a new buff is added and
		/// destroyed on buff removal or death.
		/// </summary>
		public GameObject buffEffect;
		
		public CharAmry() {
			entitys = new Entity[BATTLE_ENTITY_MAX];
			shadows = new Entity[BATTLE_ENTITY_MAX];
			armyPosX = 0;
			armyPosY = 0;
			armyDesPosX = 0;
			armyDesPosY = 0;
			fontObject = null;
			number = null;
			// Placeholder HP; InitBattleScene overwrites both with the unit's base_ARMS.
			curHP = 1000;
			maxHP = 1000;
			curSP = 0;
			maxSP = 100;

			pBattleUnit = null;

			armyMoveDetlaTime = 0f;
		}
		
		public void ResetHP() {
			curHP = 1000;
			maxHP = 1000;
		}

		/// <summary>
		/// Places soldier i at column i%3 and row i/3: x = 32*(i%3) plus row*13 on the left side or
		/// minus it on the right, y = 32*row, offset from armyPos and made relative to the info
		/// panel's current local position. E.g. soldier 4 on the left lands at armyPos + (45, 32).
		/// Shadows copy each soldier's position and record it as their origin, then the panel is
		/// placed at armyPos plus the side's offset.
		/// </summary>
		public void ChangeArmyPostion(int pixelX, int pixelY) {
			armyPosX = pixelX;
			armyPosY = pixelY;
			
			for (int i = 0; i < BATTLE_ENTITY_MAX; ++i) {
				// Right-side units are mirrored, so their rows lean the other way.
				if(pBattleUnit.pos >= 9) {
					entitys[i].SetFlip(true);
					shadows[i].SetFlip(true);
					entitys[i].ChangePosition(
						((i * entityDiffX) % (3 * entityDiffX) + armyPosX) - ((i / 3) * entityDiffSlope) - (int)infoPanel.transform.localPosition.x, 
						((i / 3) * entityDiffY) + armyPosY - (int)infoPanel.transform.localPosition.y);
				} else {
					entitys[i].SetFlip(false);
					shadows[i].SetFlip(false);
					entitys[i].ChangePosition(
						((i * entityDiffX) % (3 * entityDiffX) + armyPosX) + ((i / 3) * entityDiffSlope) - (int)infoPanel.transform.localPosition.x, 
						((i / 3) * entityDiffY) + armyPosY - (int)infoPanel.transform.localPosition.y);
				}

				shadows[i].go.transform.localPosition = new Vector3(entitys[i].go.transform.localPosition.x, entitys[i].go.transform.localPosition.y, entitys[i].go.transform.localPosition.z);
				shadows[i].orgPixelX = (int)entitys[i].go.transform.localPosition.x;
				shadows[i].orgPixelY = (int)entitys[i].go.transform.localPosition.y;
			}

			// Same offsets InitBattleScene uses, keeping the panel over the squad as it walks.
			if(pBattleUnit.pos >= 9) {
				infoPanel.transform.localPosition = new Vector3((armyPosX-50), (armyPosY+80), -250);
			} else {
				infoPanel.transform.localPosition = new Vector3((armyPosX-20), (armyPosY+80), -250);
			}
		}

		public void ChangeArmyAnimation(Entity.AnimationIndex givIndex, bool isloop) {
			for (int i = 0; i < BATTLE_ENTITY_MAX; ++i) {
				entitys[i].ChangeAnimation(givIndex, isloop);
			}
		}

		public void ShakeArmy(float time) {
			for (int i = 0; i < BATTLE_ENTITY_MAX; ++i) {
				entitys[i].ShakeEntity(time);
				shadows[i].ShakeEntity(time);
			}
		}

		/// <summary>
		/// Advances soldier animations, then moves the squad toward its target at 200 pixels per
		/// second on each axis independently, snapping to the target instead of overshooting; e.g.
		/// a 0.016 s frame moves 3 pixels. The squad plays Walk while moving and Idle on arrival.
		/// </summary>
		public void Update(float time) {
			for (int i = 0; i < BATTLE_ENTITY_MAX; ++i) {
				// Only the soldier slot is checked; its shadow is created alongside it in both
				// InitBattleScene overloads.
				if(entitys[i] != null) {
					entitys[i].Update(time);
					shadows[i].Update(time);
				}
			}

			// Army Handling
			if (armyPosX != armyDesPosX || armyPosY != armyDesPosY) {
				const int armyMoveSpeed = 200;
			
				// Truncated to whole pixels, so a frame shorter than 5 ms does not move the squad.
				int detalMove = (int)(armyMoveSpeed*time);
				{
					if (armyDesPosX < armyPosX) {
						armyPosX -= detalMove;
						if (armyDesPosX > armyPosX) {
							armyPosX = armyDesPosX;
						}
					} else if (armyDesPosX > armyPosX) {
						armyPosX += detalMove;
						if (armyDesPosX < armyPosX) {
							armyPosX = armyDesPosX;
						}
					}
				}				
			
				{
					if (armyDesPosY < armyPosY) {
						armyPosY -= detalMove;
						if (armyDesPosY > armyPosY) {
							armyPosY = armyDesPosY;
						}
					} else if (armyDesPosY > armyPosY) {
						armyPosY += detalMove;
						if (armyDesPosY < armyPosY) {
							armyPosY = armyDesPosY;
						}
					}
				}
				ChangeArmyPostion(armyPosX, armyPosY);

				ChangeArmyAnimation(Entity.AnimationIndex.Walk, true);
				armyMoveDetlaTime = 0f;
				if (armyPosX == armyDesPosX && armyPosY == armyDesPosY) {
					ChangeArmyAnimation(Entity.AnimationIndex.Idle, true);
				}
			}
		}
		
		/// <summary>
		/// Shows one soldier per ninth of max HP, rounded up: 350 of 1000 HP gives ceil(3.15) = 4
		/// visible soldiers, the other five faded and greyed. Also sets the SP and HP bars. On the
		/// first refresh at zero HP, found by the panel alpha still being nonzero, it removes the
		/// buff effect, fades the panel, sets the shared delay to half a second and marks the
		/// unit's target cell dead so MoveArmy can advance its side.
		/// </summary>
		public void RefreshArmyDisplay(){
			int curArmyHp = (int)Math.Ceiling((float)(curHP*BATTLE_ENTITY_MAX) / maxHP);
			for (int i=0; i< BATTLE_ENTITY_MAX; ++i) {
				if (i >= curArmyHp) {
					entitys[i].SetTargetAlpha(0f);
					shadows[i].SetTargetAlpha(0f);
					entitys[i].TurnGrey();
					
				} else {
					entitys[i].SetTargetAlpha(1f);
					shadows[i].SetTargetAlpha(1f);
					entitys[i].TurnNormal();
				}
			}
			infoPanel.spBar.sliderValue = (float)curSP/maxSP;
			infoPanel.hpBar.sliderValue = (float)curHP/maxHP;
			if (curHP == 0 && infoPanel.target_alpha != 0f) {
				if(buffEffect != null) {
					GameObject.DestroyObject(buffEffect);
					buffEffect = null;
				}
				next_action_time = 0.5f;
				infoPanel.target_alpha = 0f;
				int cellIndex = BattleScene.pixelPosToArrayIndex(armyDesPosX, armyDesPosY);
				if(cellIndex != -1) {
					battleUnitPosDead[cellIndex] = true;
				}

			}
		}
	}

	/// <summary>
	/// Resets the shared cell flags and delay; both are static, so each new scene instance starts
	/// from a clean board.
	/// </summary>
	public BattleScene() {
		attakQueueList = new List<attackQueue>();
		next_action_time = 0f;
		for (int i = 0; i < BATTLE_UNIT_MAX; ++i) {
			battleUnitPosDead[i] = false;
		}
	}

	public void Start() {
	}

	void OnEnable() {
	}

	/// <summary>
	/// Restores the main UI when the battle scene closes: clears the helper, refreshes the boss
	/// detail panel if it is open or else returns to the normal music, and re-allows popups.
	/// </summary>
	void OnDisable() {
		Main.gUIManager.panelAllMainGO.SetActive(true);
		helperUID = 0;
		helperCharacterID = 0;
		if (Main.gUIManager.panelBossDetailGO.activeSelf) {
			Main.gUIManager.panelBossDetail.Refresh(true);
		} else {
			Main.gMusicControl.PlayNormalBGM();
		}
		Main.gUIManager.canShowPopup = true;
	}

	/// <summary>
	/// Rebuilds the battle from the stored arguments; InitBattleScene clears the queue and squads
	/// first, so playback restarts from the first turn with HP reset from base_ARMS.
	/// </summary>
	public void Replay() {
		InitBattleScene(curbattleUnitData, curbattleTurnData, curBattleType, curtargetName, curtargetGuildName, curbattleResult, helperUID, helperCharacterID);
	}

	/// <summary>
	/// Hides every created info panel; InitBattleScene re-shows only those that get a unit.
	/// </summary>
	private void HideAllBattleUnit() {
		for (int i = 0; i < BATTLE_UNIT_MAX; ++i) {	
			if (battleUnits[i] != null) {  
				battleUnits[i].ownPanelGO.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Loads the background texture named map plus the id, e.g. map3, from Resources.
	/// </summary>
	public void SetMap(uint map_id) {
		string map_name = "map" + map_id;
		bgMap.material.mainTexture = Resources.Load("UI/interface0601_Battle02/"+map_name) as Texture2D;
	}

	public void RandMap() {
		// The integer Random.Range excludes its upper bound, so ids run from 1 to 7.
		uint map_id = (uint)UnityEngine.Random.Range(1, 8);
		SetMap(map_id);
	}


		
	/// <summary>
	/// Resets the scene and builds the battle from server records. The unit at data index i becomes
	/// armys[i] and battleUnits[i], placed at its board cell pos, so attacker and defender in turn
	/// records are read as data indices. The turn records are then folded into the queue and the
	/// first entry is delayed by one second.
	/// </summary>
	public void InitBattleScene(NetGroup battleUnitData, NetGroup battleTurnData, byte battleType, string targetName, string targetGuildName, NetObject battleResult, uint iHelperUID, uint iHelperCharacterID) {
		turnNum.text = "40";
		curbattleResult = (BattleResult)battleResult;
		stopBattle = false;
		// Clears the queue and drops the previous squads before anything new is built.
		LeaveScene();
		HideAllBattleUnit();
		resultShown = false;
			
		// set self name and target name
		curBattleType = battleType;
		curbattleUnitData = battleUnitData;
		curbattleTurnData = battleTurnData;
		curtargetName = targetName; 
		curtargetGuildName = targetGuildName;
		
		helperUID = iHelperUID;
		helperCharacterID = iHelperCharacterID;
		
		if (Main.gPlayer != null && Main.gPlayer.gAccount != null) {
			selfNameLabel.text = Main.gPlayer.gAccount.nickName;

			// NGUI colour markup: guild name in cyan, then a newline (char 10) above the nickname;
			// empty when there is no guild.
			string guildName = (string.IsNullOrEmpty(Main.gPlayer.gAccount.guildName)? string.Empty: 
				"[00FFFF]" + Main.gPlayer.gAccount.guildName +  "[-]" + (char)10);

			startingNameLeft.text = guildName + Main.gPlayer.gAccount.nickName;
		}
		targetNameLabel.text = targetName;

		// Same layout as the left name, with the target's guild in red.
		string targetGuildColor = (string.IsNullOrEmpty(targetGuildName)? string.Empty: 
			"[FF0000]" + targetGuildName + "[-]" + (char)10);
		
		startingNameRight.text = targetGuildColor + targetName;

		// Setup PC related situation
		if (armys == null) {
			armys = new CharAmry[BATTLE_UNIT_MAX];
		}
		
		leaderLeft = null;
		leaderRight = null;

		for (int i=0;i<battleUnitData.GetCount();++i) {
			BattleUnit	curBattleUnit = (BattleUnit)battleUnitData.GetChild(i);
			// The first captain on each side is kept; later captains are ignored.
			if(leaderLeft == null && curBattleUnit.pos < 9 && curBattleUnit.status == Common.CARD_POSITION_CAPTAIN) {
				leaderLeft = curBattleUnit;
			}
			// setup player status
			if (armys[i] == null) {
				armys[i] = new CharAmry();
			}

			//Value from battle Unit
			armys[i].pBattleUnit = curBattleUnit;
			//Value from CharData
			armys[i].curHP = (int)curBattleUnit.base_ARMS;
			// base_ARMS is both starting and maximum HP, so every unit starts at full strength.
			armys[i].maxHP = (int)curBattleUnit.base_ARMS;

			armys[i].armyPosX = armyBoardPos[curBattleUnit.pos,0];
			armys[i].armyPosY = armyBoardPos[curBattleUnit.pos,1];
			
			if(leaderRight == null) {
				if(curBattleUnit.pos >= 9 && curBattleUnit.status == Common.CARD_POSITION_CAPTAIN) {
					leaderRight = curBattleUnit;
				}
			}

			// Panels are created once and kept across battles, only re-parented and repositioned
			// here.
			if(battleUnits[i] == null) {
				GameObject battleUnitGO = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/UI/UnitInfoPanel") as GameObject
				                            , new Vector3(0, 0, 0), Quaternion.identity);
				battleUnits[i] = battleUnitGO.GetComponent<UnitInfoPanel>();
			}
			(battleUnits[i]).enabled = true;
			armys[i].infoPanel = battleUnits[i];
			armys[i].infoPanel.ownPanelGO.SetActive(true);
			armys[i].infoPanel.ShowAppear();
			armys[i].infoPanel.transform.parent = panelBattle.transform;
			if(curBattleUnit.pos >= 9) {
				armys[i].infoPanel.transform.localPosition = new Vector3((armys[i].armyPosX-50), (armys[i].armyPosY+80), -250);
			} else {
				armys[i].infoPanel.transform.localPosition = new Vector3((armys[i].armyPosX-20), (armys[i].armyPosY+80), -250);
			}
			
			armys[i].infoPanel.transform.localScale = new Vector3(1f, 1f, 1f);

			// Show Unit Info
			bool isEnemy = (curBattleUnit.pos >= 9);
			int curArmsType = -1;
			string enemyPrefix = string.Empty;
			// Only enemies in a snatch battle come from the enemy table and use the E_ sprite
			// prefix; every other unit, PvP opponents included, comes from the partner table. If
			// the lookup fails, curArmsType stays -1 and no soldier sprites are loaded.
			if(curBattleType == (byte)CommonEnum.BattleType.BATTLE_TYPE_SNATCH && isEnemy) {
				RTPEnemyCharCSV EnemyCharData = Main.gGlobal.gCSVManager.m_rtpEnemyCharData.GetRTPEnemyCharData(curBattleUnit.partner_id);
				if(EnemyCharData != null) {
					armys[i].infoPanel.nameLabel.text = EnemyCharData.enemy_Name;
					Main.gImgManager.LoadPic(ImageManager.imagePath, EnemyCharData.enemy_Pic + ".png", armys[i].infoPanel.rolePic);
					curArmsType = EnemyCharData.enemy_Arms;
					enemyPrefix = "E_";
				}
			}
			else {
				RTPPartnerCSV partnerData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(curBattleUnit.partner_id);
				if(partnerData != null) {
					armys[i].infoPanel.nameLabel.text = partnerData.Char_Name;
					Main.gImgManager.LoadPic(ImageManager.imagePath, partnerData.Char_PicID + ".png", armys[i].infoPanel.rolePic);
					curArmsType = partnerData.Char_Arms;
				}
			}

			for(int j = 0; j < BATTLE_ENTITY_MAX; ++j)
			{
				if(armys[i].shadows[j] == null) {
					armys[i].shadows[j] = new Entity();
				}
				
				armys[i].shadows[j].InitGameObject();
				armys[i].shadows[j].go = armys[i].infoPanel.shadowModelGO[j];
				armys[i].shadows[j].sprite = armys[i].infoPanel.shadowModel[j];
				// Shadows are drawn two depth steps below their soldiers.
				armys[i].shadows[j].sprite.depth = -Entity.entityCount - 2;
				
				if(armys[i].entitys[j] == null) {
					armys[i].entitys[j] = new Entity();
				}
				
				armys[i].entitys[j].InitGameObject();
				armys[i].entitys[j].go = armys[i].infoPanel.armsModelGO[j];
				armys[i].entitys[j].sprite = armys[i].infoPanel.armsModel[j];
				armys[i].entitys[j].sprite.depth = -Entity.entityCount;
				
				// Load Army
				if( curArmsType != -1 && curArmsType < (int)ARMY_TYPE.MAX_ARMY_TYPE ) {
					armys[i].shadows[j].InitAnimationSprite(Entity.AnimationIndex.Idle, new string[] {"battleShadow"});

					// Riders show only even-numbered soldiers, 5 of the 9, with the rest and their
					// shadows hidden.
					if(curArmsType != (int)ARMY_TYPE.ARMY_TYPE_RIDER || j%2 == 0)
					{
						// Five attack frames, four walk frames and one idle frame, e.g.
						// E_arrow_atk01 for an enemy archer in a snatch battle.
						armys[i].entitys[j].InitAnimationSprite(Entity.AnimationIndex.Attack, new string[] {enemyPrefix+amryfilesPrefix[curArmsType]+"_atk01", 
							enemyPrefix+amryfilesPrefix[curArmsType]+"_atk02", 
							enemyPrefix+amryfilesPrefix[curArmsType]+"_atk03", 
							enemyPrefix+amryfilesPrefix[curArmsType]+"_atk04",
							enemyPrefix+amryfilesPrefix[curArmsType]+"_atk05"});
						armys[i].entitys[j].InitAnimationSprite(Entity.AnimationIndex.Walk, new string[] {enemyPrefix+amryfilesPrefix[curArmsType]+"_walk01", 
							enemyPrefix+amryfilesPrefix[curArmsType]+"_walk02", 
							enemyPrefix+amryfilesPrefix[curArmsType]+"_walk03", 
							enemyPrefix+amryfilesPrefix[curArmsType]+"_walk04"});
						armys[i].entitys[j].InitAnimationSprite(Entity.AnimationIndex.Idle, new string[] {enemyPrefix+amryfilesPrefix[curArmsType]+"_idle"});
						armys[i].entitys[j].sprite.enabled = true;
						armys[i].shadows[j].sprite.enabled = true;
					}
					else
					{
						armys[i].entitys[j].sprite.enabled = false;
						armys[i].shadows[j].sprite.enabled = false;
					}
				}

			}
			
			// Target equals position, so the squad starts standing at its cell.
			armys[i].armyDesPosX = armys[i].armyPosX;
			armys[i].armyDesPosY = armys[i].armyPosY;
			armys[i].ChangeArmyPostion(armys[i].armyPosX, armys[i].armyPosY);
			armys[i].RefreshArmyDisplay();				
			armys[i].infoPanel.nameLabel.color = Color.white;
		}
			
		// Portraits load only when both sides have a captain; the right leader comes from the
		// partner table in PvP and the enemy table otherwise, and the starting animation gets both
		// picture ids only when both were found.
		if(leaderLeft != null && leaderRight != null) {
			// load own outlook
			string leftLeaderPicID = string.Empty;
			RTPPartnerCSV leaderLeftData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(leaderLeft.partner_id);
			if(leaderLeftData != null) {
				Main.gImgManager.LoadPic(ImageManager.imagePath, leaderLeftData.Char_PicID + ".png", selfOutlook);	
				Main.gImgManager.LoadPic(ImageManager.imagePath, leaderLeftData.Char_PicID + ".png", selfOutlookShadow);
				leftLeaderPicID = leaderLeftData.Char_PicID;
			}
			// load target outlook
			string rightLeaderPicID = string.Empty;
			if(battleType == (byte)CommonEnum.BattleType.BATTLE_TYPE_PVP) {
				RTPPartnerCSV leaderRightData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(leaderRight.partner_id);
				if(leaderRightData != null) {
					rightLeaderPicID = leaderRightData.Char_PicID;
				}
			} else {
				RTPEnemyCharCSV leaderRightData = Main.gGlobal.gCSVManager.m_rtpEnemyCharData.GetRTPEnemyCharData(leaderRight.partner_id);
				if(leaderRightData != null) {
					rightLeaderPicID = leaderRightData.enemy_Pic;
				}
			}
			
			if(rightLeaderPicID != string.Empty){
				Main.gImgManager.LoadPic(ImageManager.imagePath, rightLeaderPicID + ".png", targetOutlook);
				Main.gImgManager.LoadPic(ImageManager.imagePath, rightLeaderPicID + ".png", targetOutlookShadow);
				if(leftLeaderPicID != string.Empty){
					panelBattleStartingClass.SetPartnerPic(leftLeaderPicID, rightLeaderPicID);
				}
			}
		}

		// Folds the turn records into entries. Records with the same step share one attacker
		// entry, taken from the first record, and one damage entry collecting every defender, hurt
		// value, SP change and buff. On a step change the finished pair is queued attacker first,
		// so the attack plays before its damage. E.g. records (step 1, attacker 2, defender 11,
		// -120), (step 1, attacker 2, defender 12, -80), (step 2, attacker 11, defender 3, -50)
		// give: attack by 2 on 11 and 12, damage -120/-80, attack by 11 on 3, damage -50.
		int curStep = -1;
		attackQueue curAnction = null;
		attackQueue curDefAction = null;
		for (int i=0;i< battleTurnData.GetCount();++i) {
			BattleTurn curTurn = (BattleTurn)battleTurnData.GetChild(i);
			// add duelcache to action list
			
			if (curTurn.duelIDLeft > 0 || curTurn.duelIDRight > 0) {
				// A duel record first queues any pending pair, then a standalone duel entry, and
				// leaves curAnction null so the record's own attack starts a fresh pair below,
				// even within the same step.
				if (curAnction != null) {
					attakQueueList.Add(curAnction);
				}
				if (curDefAction != null) {
					attakQueueList.Add(curDefAction);
				}
				curAnction = null;
				curDefAction = null;
				
				curAnction = new attackQueue();
				curAnction.duelLeftID = (int)curTurn.duelIDLeft;
				curAnction.duelRightID = (int)curTurn.duelIDRight;
				curAnction.leftWin = curTurn.leftWin;
				attakQueueList.Add(curAnction);
				curAnction.atkAction = false;
				curAnction = null;
			}
			
			// add attackers (a duel turn has just queued and cleared the step's actions)
			if (curStep != curTurn.step || curAnction == null) {
				if (curStep != -1) {
					if (curAnction != null) {
						attakQueueList.Add(curAnction);
						curAnction = null;
					}
					if (curDefAction != null) {
						attakQueueList.Add(curDefAction);
						curDefAction = null;
					}
				}
				if (curAnction == null) {
					curAnction = new attackQueue();
					// Duel records and records without a defender (-1) give an attacker entry with
					// no attack animation or hit effects.
					if (curTurn.duelIDLeft > 0 ||curTurn.duelIDRight > 0 || curTurn.defenser == -1) {
						curAnction.atkAction = false;
					}
				}
				if (curDefAction == null) {
					curDefAction = new attackQueue();
				}
				
				curStep = curTurn.step;
				
				curAnction.turnNum = curTurn.turn;
				// The turn label starts at the first record's turn.
				if (i == 0) {
					turnNum.text = curAnction.turnNum.ToString();
				}
				
				// True for the attack part of a duel record; PerformAction then plays the heal
				// effect for a positive attacker SP change.
				curAnction.duelAction = curTurn.duelIDLeft > 0 || curTurn.duelIDRight != 0;
				curAnction.attacker = curTurn.attacker;
				curAnction.attackerSkill = curTurn.attackerSkill;
				curAnction.attackerSPChange = curTurn.attackerSPChange;
				curAnction.attackerBuffAdd = curTurn.attackerBuffAdd;
				curAnction.attackerBuffRemove = curTurn.attackerBuffRemove;
			}
			
			// The attacker entry lists defenders too, for the hit effects; a -1 stays in the list
			// and is skipped there by the index check.
			curAnction.defensers.Add(curTurn.defenser);
			
			
			// add hurt number
			curDefAction.attacker = -1;
			curDefAction.attackerSkill = 0;
			curDefAction.attackerSPChange = 0;
			// Every list below grows by one per record, keeping them index-aligned; attacker -1
			// above marks this as a damage entry.
			curDefAction.defensersSPChange.Add(curTurn.defenserSPChange);
			curDefAction.hurtNum.Add(curTurn.armsChange);
			curDefAction.defensers.Add(curTurn.defenser);
			curDefAction.defensersBuffAdd.Add(curTurn.defenserBuffAdd);
			curDefAction.defensersBuffRemove.Add(curTurn.defenserBuffRemove);
		}
		
		// Queue the last pending pair, which no later step change flushed.
		if (curAnction != null) {
			attakQueueList.Add(curAnction);
		}
		if (curDefAction != null) {
			attakQueueList.Add(curDefAction);
		}
		
		// One second before the first entry runs; InitDeadData then marks which board cells hold
		// living units.
		next_action_time = 1f;
		InitDeadData();
	}

	/// <summary>
	/// Builds ten test squads at full HP on the formationList cells with a fixed test sprite set,
	/// without unit records. It needs battleUnits[0..9] to exist already, since it never creates
	/// panels, and treats slots 5 to 9 as the mirrored side. Because pBattleUnit stays null,
	/// MoveArmy and ArmyIsMovingOrAniPlaying ignore these squads.
	/// </summary>
	public void InitBattleScene() {

		LeaveScene();
				
		if (armys == null) {
			armys = new CharAmry[BATTLE_UNIT_MAX];
		}
		/* Debug Code Start */
		// +++++++ Load CharAmry for test ++++++++++
		for (int i=0; i<10; ++i) {
			// setup player status
			if (armys[i] == null) {
				armys[i] = new CharAmry();
			}
			
			armys[i].ResetHP();

			armys[i].armyPosX = armyBoardPos[formationList[i],0];
			armys[i].armyPosY = armyBoardPos[formationList[i],1];

			armys[i].infoPanel = battleUnits[i];
			armys[i].infoPanel.transform.parent = panelBattle.transform;
			if(i >= 5) {
				armys[i].infoPanel.transform.localPosition = new Vector3((armys[i].armyPosX-20), (armys[i].armyPosY+130), -300);
			} else {
				armys[i].infoPanel.transform.localPosition = new Vector3(armys[i].armyPosX, (armys[i].armyPosY+130), -300);
			}
			armys[i].infoPanel.transform.localScale = new Vector3(1f, 1f, 1f);

			for(int j = 0; j < BATTLE_ENTITY_MAX; ++j)
			{
				if(armys[i].entitys[j] == null) {
					armys[i].entitys[j] = new Entity();
				}
				
				armys[i].entitys[j].InitGameObject();
				// The test layout uses a 40-pixel grid with a 10-pixel row shift, in board
				// coordinates without the panel offset.
				armys[i].entitys[j].InitAnimation(Entity.AnimationIndex.Attack, new string[] {"/chr02502/d02502_w1atk10000", 
																							"/chr02502/d02502_w1atk10001",
																						    "/chr02502/d02502_w1atk10002"});
				armys[i].entitys[j].InitAnimation(Entity.AnimationIndex.Idle, new string[] {"/chr02502/d02502_w1bat0000"});
				
				if(armys[i].shadows[j] == null) {
					armys[i].shadows[j] = new Entity();
				}
				
				armys[i].shadows[j].InitGameObject();
				
				armys[i].shadows[j].InitAnimation(Entity.AnimationIndex.Idle, new string[] {"/Common/battleShadow"});
				if(i >= 5) {
					armys[i].entitys[j].SetFlip(true);
					armys[i].entitys[j].ChangePosition(
						((j * 40) % (3 * 40) + armys[i].armyPosX) - ((j / 3) * 10), 
						((j / 3) * 40) + armys[i].armyPosY);
				} else {
					armys[i].entitys[j].SetFlip(false);
					armys[i].entitys[j].ChangePosition(
						((j * 40) % (3 * 40) + armys[i].armyPosX) + ((j / 3) * 10), 
						((j / 3) * 40) + armys[i].armyPosY);
				}
			}
			
			armys[i].RefreshArmyDisplay();	
		}
		
		/* Debug Code End */
	}


	/// <summary>
	/// Queues a scripted test sequence of alternating damage and attacker entries. The first entry
	/// is a default attackQueue: unit 0 attacks with no defenders, so only its animation plays.
	/// Positive hurt values such as 220 heal, and the empty buff lists here are read safely because
	/// PerformAction bounds-checks them.
	/// </summary>
	public void TestSomeAction() {
		attackQueue curAnction = new attackQueue();
		
		attakQueueList.Add(curAnction);
		
		curAnction = new attackQueue();
		curAnction.attacker = -1;
		curAnction.defensers.Add(7);
		curAnction.hurtNum.Add(-160);
		curAnction.defensersSPChange.Add(10);
		attakQueueList.Add(curAnction);	
		
		curAnction = new attackQueue();
		curAnction.attacker = 7;
		attakQueueList.Add(curAnction);	
		///////////////
		curAnction = new attackQueue();
		curAnction.attacker = -1;
		curAnction.defensers.Add(2);
		curAnction.hurtNum.Add(-470);
		curAnction.defensersSPChange.Add(10);
		attakQueueList.Add(curAnction);
		
		curAnction = new attackQueue();
		curAnction.attacker = 3;
		attakQueueList.Add(curAnction);	
		//////////////
		curAnction = new attackQueue();
		curAnction.attacker = -1;
		curAnction.defensers.Add(8);
		curAnction.hurtNum.Add(-320);
		curAnction.defensersSPChange.Add(10);
		curAnction.defensers.Add(9);
		curAnction.hurtNum.Add(-660);
		curAnction.defensersSPChange.Add(10);
		attakQueueList.Add(curAnction);
		
		curAnction = new attackQueue();
		curAnction.attacker = 6;
		attakQueueList.Add(curAnction);
		//////////////
		curAnction = new attackQueue();
		curAnction.attacker = -1;
		curAnction.defensers.Add(8);
		curAnction.hurtNum.Add(220);
		curAnction.defensersSPChange.Add(10);
		curAnction.defensers.Add(9);
		curAnction.hurtNum.Add(500);
		curAnction.defensersSPChange.Add(10);
		attakQueueList.Add(curAnction);
		
		curAnction = new attackQueue();
		curAnction.attacker = 4;
		attakQueueList.Add(curAnction);
		//////////////
		curAnction = new attackQueue();
		curAnction.attacker = -1;
		curAnction.defensers.Add(6);
		curAnction.hurtNum.Add(-220);
		curAnction.defensersSPChange.Add(10);
		curAnction.defensers.Add(7);
		curAnction.hurtNum.Add(-860);
		curAnction.defensersSPChange.Add(10);
		attakQueueList.Add(curAnction);
		
		next_action_time = 1;
	}

	/// <summary>
	/// Clears the floating number text on the first ten squads; Update calls it each time the delay
	/// runs out.
	/// </summary>
	public void ResetNum() {
		for (int i=0;i<10;++i) {
			if (armys[i] != null && armys[i].number != null) {
				armys[i].number.text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Exact match only: e.g. (-140, -120) gives cell 7, while a position between cells gives -1.
	/// </summary>
	public static int pixelPosToArrayIndex(int pixelX, int pixelY) {
		for (int i=0; i<BATTLE_UNIT_MAX; ++i) {
			if (armyBoardPos[i,0] == pixelX && armyBoardPos[i,1] == pixelY) {
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Starts with every cell dead, so empty cells count as dead, then revives the target cell of
	/// each of the first ten squads with HP left. Using the target rather than the current position
	/// lets a walking squad count at its new cell.
	/// </summary>
	public void InitDeadData() {
		for (int i=0;i<BATTLE_UNIT_MAX; ++i) {
			battleUnitPosDead[i] = true;
		}
		for (int i=0;i<10;++i) {
			if (armys[i] != null) {
				int cellIndex = BattleScene.pixelPosToArrayIndex(armys[i].armyDesPosX, armys[i].armyDesPosY);
				if (cellIndex != -1 && armys[i].curHP > 0) {
					battleUnitPosDead[cellIndex] = false;
				}	
			}
		}
	}
	
	/// <summary>
	/// When all three cells of a side's front column are dead, every living squad on that side
	/// moves its target one column (150 px) toward the middle and the flags are recomputed. It runs
	/// on every frame with no delay pending, so a lone squad at x -440 takes two calls to reach
	/// -140: first -290, then, with the front still empty, -140. Dead squads are not moved.
	/// </summary>
	public void MoveArmy() {
		bool leftFrontEmpty = (battleUnitPosDead[6] && battleUnitPosDead[7] && battleUnitPosDead[8]);
		//Player back
		if (leftFrontEmpty) {
			for (int i=0;i<10;++i) {
				if (armys[i] != null && armys[i].pBattleUnit != null && armys[i].pBattleUnit.pos < 9 && armys[i].curHP > 0) {
					armys[i].armyDesPosX += posXDiff;
				}
			}
			InitDeadData();
		}
		
		bool rightFrontEmpty = (battleUnitPosDead[15] && battleUnitPosDead[16] && battleUnitPosDead[17]);
		//Enemy back
		if (rightFrontEmpty) {
			for (int i=0;i<10;++i) {
				if (armys[i] != null && armys[i].pBattleUnit != null && armys[i].pBattleUnit.pos >= 9 && armys[i].curHP > 0) {
					armys[i].armyDesPosX -= posXDiff;
				}
			}
			InitDeadData();
		}
	}
	
	/// <summary>
	/// Reports busy when the battle is stopped, any squad with a unit record is still walking, or
	/// the two-sided duel, starting or any of the four skill-banner animations is playing. Each
	/// banner object is hidden once its animation is found stopped, but checks end at the first
	/// busy one, so later banners are hidden on a later frame.
	/// </summary>
	public bool ArmyIsMovingOrAniPlaying() {
		if(stopBattle) {
			return true;
		}
		for (int i = 0; i < 10; ++i) {
			if (armys[i] != null && armys[i].pBattleUnit != null) {
				if (armys[i].armyDesPosX != armys[i].armyPosX || armys[i].armyDesPosY != armys[i].armyPosY) {
					return true;
				}
			}
		}
		if(panelBattle1On1BothClass.pvpAni.isPlaying) {
			return true;
		}
		if(panelBattleStartingClass.loadingAni.isPlaying) {
			return true;
		}
		if(fisrtRoundSkillLeftAni.isPlaying) {
			return true;
		} else {
			fisrtRoundSkillLeft.SetActive(false);
		}

		if(fisrtRoundSkillRightAni.isPlaying) {
			return true;
		} else {
			fisrtRoundSkillRight.SetActive(false);
		}

		
		if(fisrtRoundSkillBothLeftAni.isPlaying) {
			return true;
		} else {
			fisrtRoundSkillBothLeft.SetActive(false);
		}

		
		if(fisrtRoundSkillBothRightAni.isPlaying) {
			return true;
		} else {
			fisrtRoundSkillBothRight.SetActive(false);
		}
		return false;
	}
	
	/// <summary>
	/// Clones an effect prefab under the squad's battleEffect holder at its origin and unit scale.
	/// The holder is mirrored (x scale -1) for unflipped, left-side squads and reset to 1 for
	/// flipped ones, so one prefab faces the right way on both sides. The clone gets a
	/// PerfabScript, added if absent, holding the clone and its first child Animation.
	/// </summary>
	public void AddEffect(GameObject go, BattleScene.CharAmry army) {
		GameObject newObj = (GameObject)GameObject.Instantiate(go, go.transform.position, go.transform.rotation);
		newObj.transform.parent = army.infoPanel.battleEffect.transform;
		newObj.transform.localPosition = new Vector3(0, 0, 0);
		newObj.transform.localScale = new Vector3(1, 1, 1);
		if(!army.entitys[0].isFlip) {
			army.infoPanel.battleEffect.transform.localScale = new Vector3(-1, 1, 1);
		} else {
			army.infoPanel.battleEffect.transform.localScale = new Vector3(1, 1, 1);
		}
		
		PerfabScript effect = newObj.GetComponent<PerfabScript>();
		if(effect == null) {
			effect = newObj.AddComponent<PerfabScript>();
		}
		
		Animation ani = newObj.GetComponentInChildren<Animation>();
		
		effect.gameObject = newObj;
		effect.ani = ani;
	}


	/// <summary>
	/// Plays one queued entry. A duel entry opens the one- or two-card duel panel and returns
	/// without adding delay. An attacker entry plays the attack, applies SP and buff changes, shows
	/// the skill banner or name and plays hit effects on its defenders. A damage entry applies hurt
	/// numbers, SP, buffs and HP to each defender. Most paths add to next_action_time, which paces
	/// the following entry.
	/// </summary>
	public void PerformAction(attackQueue action) {
		++round;
		if (action.duelLeftID > 0 || action.duelRightID > 0) {
			
			// One zero id means only one side has a duel card, shown in the single panel.
			if(action.duelRightID == 0 || action.duelLeftID == 0) {
				panelBattle1On1Single.SetActive(true);
				PanelBattle1on1Single duelWindow = panelBattle1On1Single.GetComponent<PanelBattle1on1Single>();
				if(duelWindow != null) {
					duelWindow.SetCardOutlook(curBattleType, (uint)action.duelLeftID, (uint)action.duelRightID);
					duelWindow.SetWin(action.leftWin);
				}
			} else {
				panelBattle1On1Both.SetActive(true);
				PanelBattle1on1Both duelWindow = panelBattle1On1Both.GetComponent<PanelBattle1on1Both>();
				if(duelWindow != null) {
					duelWindow.SetCardOutlook(curBattleType, (uint)action.duelLeftID, (uint)action.duelRightID);
					duelWindow.SetWin(action.leftWin);
				}
			}
			return;
		}
		
		if (action.attacker >= 0) {
			RTPSkillCSV curSkill = null;
			// Indices 18 and up, i.e. a re-queued skill entry, skip straight to the hit effects
			// below.
			if (action.attacker < BATTLE_UNIT_MAX) {
				// attacker play atk action
				if (action.atkAction) {
					armys[action.attacker].ChangeArmyAnimation(Entity.AnimationIndex.Attack, false);
				}
				
				// Update attacker status
				armys[action.attacker].curSP += action.attackerSPChange;
				if (action.attackerSPChange > 0 && action.duelAction) {
					// Heal effect, play effect
					GameObject go = Resources.Load("Prefab/Effect/effect007_healP") as GameObject;
					if (go != null) {
						AddEffect(go, armys[action.attacker]);
					}
				}
				
				armys[action.attacker].RefreshArmyDisplay();	
				next_action_time += 0.5f;
				// update buff
				if (action.attackerBuffRemove > 0) {
					if(action.attackerBuffRemove == duelDebuffID || action.attackerBuffRemove == angerDebuffID) {
						armys[action.attacker].infoPanel.nameLabel.color = Color.white;
					}				
					// Any removal destroys the squad's single buff effect, whichever buff it
					// belonged to.
					if(armys[action.attacker].buffEffect != null) {
						GameObject.DestroyObject(armys[action.attacker].buffEffect);
						armys[action.attacker].buffEffect = null;
					}
				}
				
				// A new buff replaces the current effect object; if the buff has no table row or
				// prefab, the old effect stays.
				if (action.attackerBuffAdd > 0) {
						RTPBuffCSV curBuffData = Main.gGlobal.gCSVManager.m_rtpBuffData.GetRTPBuffData((int)action.attackerBuffAdd);
						if(action.attackerBuffAdd == duelDebuffID) {
							armys[action.attacker].infoPanel.nameLabel.color = Color.red;
						} else if(action.attackerBuffAdd == angerDebuffID) {
							armys[action.attacker].infoPanel.nameLabel.color = Color.cyan;
						}
						
						GameObject go = curBuffData == null ? null : Resources.Load("Prefab/Effect/" + curBuffData.buff_Effect_H) as GameObject;
						if(go != null)  {
							if(armys[action.attacker].buffEffect != null) {
								Destroy(armys[action.attacker].buffEffect);
								armys[action.attacker].buffEffect = null;
							}
							if(armys[action.attacker].buffEffect == null) {
								armys[action.attacker].buffEffect = (GameObject)GameObject.Instantiate(go
								                                                                       , new Vector3(0, 0, 0), Quaternion.identity);
								armys[action.attacker].buffEffect.transform.parent = armys[action.attacker].infoPanel.battleEffect.transform;
								armys[action.attacker].buffEffect.transform.localPosition = new Vector3(0, 0, 0);
								armys[action.attacker].buffEffect.transform.localScale = new Vector3(1, 1, 1);
							}
						}
				}
				
				turnNum.text = action.turnNum.ToString();

				if (action.attackerSkill > 0) {
					curSkill = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData((uint)action.attackerSkill); 
					if (curSkill != null) {
						// Skill_Type 0 skills show a portrait banner and are then re-queued; other
						// types only get a floating name label.
						if(curSkill.Skill_Type == 0 && action.bannerShown) {
							// Its banner was shown with the paired skill: it plays as a plain attack.
						} else if(curSkill.Skill_Type == 0) {
							// Is enemy or helper
							if(armys[action.attacker].pBattleUnit.pos >= 9) {
								// A right-side attacker gets the right banner, with portrait data
								// from the partner table in PvP and from the enemy table
								// otherwise.
								if(curBattleType == (byte)CommonEnum.BattleType.BATTLE_TYPE_PVP) {
									RTPPartnerCSV partnerData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(armys[action.attacker].pBattleUnit.partner_id);
									if(partnerData != null) {
										fisrtRoundSkillRight.SetActive(true);
										fisrtRoundSkillRightAni.Play();
										Main.gImgManager.LoadPic(ImageManager.imagePath, partnerData.Char_PicID + ".png", firstRoundSkillRightPic);
										firstRoundSkillRightCharName.text = partnerData.Char_Name;
										firstRoundSkillRightTitle.text = curSkill.Skill_Name;
										firstRoundSkillRightDesc.text = curSkill.Skill_functionDesc;
									}
								} else {
									RTPEnemyCharCSV enemyData = Main.gGlobal.gCSVManager.m_rtpEnemyCharData.GetRTPEnemyCharData(armys[action.attacker].pBattleUnit.partner_id);
									if(enemyData != null) {
										fisrtRoundSkillRight.SetActive(true);
										fisrtRoundSkillRightAni.Play();
										Main.gImgManager.LoadPic(ImageManager.imagePath, enemyData.enemy_Pic + ".png", firstRoundSkillRightPic);
										firstRoundSkillRightCharName.text = enemyData.enemy_Name;
										firstRoundSkillRightTitle.text = curSkill.Skill_Name;
										firstRoundSkillRightDesc.text = curSkill.Skill_functionDesc;
									}
								}
							} else {
								// For a left-side attacker, find the first queued entry whose
								// left-side attacker also has a Skill_Type 0 skill; if found, both
								// banners show together, the right one with the helper's portrait
								// and that entry's skill.
								attackQueue nextAtk = null;
								RTPSkillCSV nextSkill = null;
								foreach (attackQueue queuedAtk in attakQueueList) {
									if (queuedAtk.attacker >= 0 && queuedAtk.attackerSkill > 0) {
										RTPSkillCSV queuedSkill = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData((uint)queuedAtk.attackerSkill); 
										if(queuedSkill != null && armys[queuedAtk.attacker].pBattleUnit.pos < 9 && queuedSkill.Skill_Type == 0) {
											nextAtk = queuedAtk;
											nextSkill = queuedSkill;
											break;
										}
									}
								}
								if(nextAtk != null && nextSkill != null && armys[nextAtk.attacker].pBattleUnit.pos < 9 && nextSkill.Skill_Type == 0) {
									RTPPartnerCSV partnerLeftData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(armys[action.attacker].pBattleUnit.partner_id);
									if(partnerLeftData != null) {							
										fisrtRoundSkillBothLeft.SetActive(true);
										fisrtRoundSkillBothLeftAni.Play();
										Main.gImgManager.LoadPic(ImageManager.imagePath, partnerLeftData.Char_PicID + ".png", firstRoundSkillBothLeftPic);
										firstRoundSkillBothLeftCharName.text = partnerLeftData.Char_Name;
										firstRoundSkillBothLeftTitle.text = curSkill.Skill_Name;
										firstRoundSkillBothLeftDesc.text = curSkill.Skill_functionDesc;
									}
									
									RTPPartnerCSV partnerRightData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(helperCharacterID);
									if(partnerRightData != null) {
									fisrtRoundSkillBothRight.SetActive(true);
									fisrtRoundSkillBothRightAni.Play();
									Main.gImgManager.LoadPic(ImageManager.imagePath, partnerRightData.Char_PicID + ".png", firstRoundSkillBothRightPic);
								    firstRoundSkillBothRightCharName.text = partnerRightData.Char_Name;
									firstRoundSkillBothRightTitle.text = nextSkill.Skill_Name;
									firstRoundSkillBothRightDesc.text = nextSkill.Skill_functionDesc;
									}
									// The paired entry still plays its own attack and status
									// changes later; only its banner is not shown a second time.
									nextAtk.bannerShown = true;
								} else {
									// Default banner tint, replaced with green below when the
									// skill is taken to be the helper's.
									firstRoundSkillLeftSprite.color = Color.white;
									RTPPartnerCSV partnerData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(armys[action.attacker].pBattleUnit.partner_id);

									// if Helper commit a followup attack by her skill. show helper skill instead of player skill.
									if(partnerData != null && helperUID != 0 && helperCharacterID != 0 && partnerData.Char_skill1ID != curSkill.Skill_id) {
										firstRoundSkillLeftSprite.color = new Color32(18, 186, 35,255);
										partnerData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(helperCharacterID);
									}
									if(partnerData != null) {
										fisrtRoundSkillLeft.SetActive(true);
										fisrtRoundSkillLeftAni.Play();
										Main.gImgManager.LoadPic(ImageManager.imagePath, partnerData.Char_PicID + ".png", firstRoundSkillLeftPic);
									    firstRoundSkillLeftCharName.text = partnerData.Char_Name;
										firstRoundSkillLeftTitle.text = curSkill.Skill_Name;
										firstRoundSkillLeftDesc.text = curSkill.Skill_functionDesc;
									}
								}
							}
							// duplicate action to preview
							// This mutates the same queue entry rather than a copy; the re-queued
							// entry, with the attacker set to 36, is out of armys' per-unit range,
							// so on its second pass it skips the banner and status branch and only
							// plays the hit effects on its defenders.
							action.attacker = BATTLE_UNIT_MAX*2;
							// Adds 0.8 s on top of the 0.5 s above, so the banner plays before the
							// hit effects.
							next_action_time += 0.8f;
							attakQueueList.Insert(0, action);
							return;
						} else {
							// Other 
							GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Effect/BattleSkillName") as GameObject
			                                                                     , new Vector3(0, 0, 0), Quaternion.identity);
							BattleSkillName skillName = go.GetComponent<BattleSkillName>();
							skillName.skillName.text = curSkill.Skill_Name;
							go.transform.parent = panelBattle.transform;
							// The label sits 64 pixels right of and above the attacker's panel.
							go.transform.localPosition 	= new Vector3(armys[action.attacker].infoPanel.transform.localPosition.x + 64
		                                                                           , armys[action.attacker].infoPanel.transform.localPosition.y + 64
		                                                                          ,armys[action.attacker].infoPanel.transform.localPosition.z);
							go.transform.localScale 	= new Vector3(1f, 1f, 1f);
						}
					}
				}
			}
			
			// Looked up again because a re-queued entry skipped the lookup above.
			if (action.attackerSkill > 0) {
				curSkill = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData((uint)action.attackerSkill); 
			}
			if (action.atkAction) {
				for (int i=0;i<action.defensers.Count;++i) {
					//Get EffectID from Skill to Display
					//play effect
					GameObject go = null;
					// Effect prefab fallback: the skill's hurt effect, then the same name with P
					// appended, then the default hit effect.
					if(curSkill != null) {
					go = Resources.Load("Prefab/Effect/" + curSkill.Skill_Effect_Hurt) as GameObject;
					}
					
					if(curSkill != null && go == null) {
						go = Resources.Load("Prefab/Effect/" + curSkill.Skill_Effect_Hurt + "P") as GameObject;
					}
					
					if(go == null) {
						go = Resources.Load("Prefab/Effect/effect008_hit2P") as GameObject;
					}					
					// The sound plays once per defender, even for a -1 defender that gets no
					// effect.
					if (go != null) {
						if(curSkill != null) {
							Main.playSound("Audio/" + curSkill.Skill_Sound_Hurt);
						} else {
							Main.playSound("Audio/rtp_sfx17");
						}
						if (action.defensers[i]  >= 0 && action.defensers[i]  < armys.Length) {
							AddEffect(go, armys[action.defensers[i]]);
						}
					}
				}
			}
		}
		else if (action.defensers.Count > 0) {
			// Lists are read up to the shorter of defensers and hurtNum; defensersSPChange is read
			// unchecked, so it must be at least as long, while the buff lists are bounds-checked.
			for (int i=0;i<action.defensers.Count && i < action.hurtNum.Count;++i) {		
				if (action.defensers[i] >= 0 && action.defensers[i] < armys.Length) {
					if (action.hurtNum[i] < 0) {
						armys[action.defensers[i]].ShakeArmy(0.2f);
					}				
					
					// Floating number 64 pixels right of and below the panel, with z lowered by
					// 260.
					hurtNumScript2 hurtNumber = hurtNumScript2.InitMenu(Main.gUIManager.battleSceneGO
			           , new Vector3(armys[action.defensers[i]].infoPanel.transform.localPosition.x + 64
			                         , armys[action.defensers[i]].infoPanel.transform.localPosition.y - 64
			                         ,armys[action.defensers[i]].infoPanel.transform.localPosition.z - 260));
					hurtNumber.SetHurtNum(action.hurtNum[i]);
					
					// Update armyStatus
					armys[action.defensers[i]].curSP += action.defensersSPChange[i];
					// Only a pure SP gain, with no HP change, plays the heal effect.
					if (action.defensersSPChange[i] > 0 && action.attacker < 0 && action.hurtNum[i] == 0) {
						// Heal effect, play effect
						GameObject go = Resources.Load("Prefab/Effect/effect007_healP") as GameObject;
						if (go != null) {
							AddEffect(go, armys[action.defensers[i]]);
						}
					}
					// update buff
					if(i < action.defensersBuffRemove.Count) {
						if (action.defensersBuffRemove[i] > 0) {
							if(action.defensersBuffRemove[i] == duelDebuffID || action.defensersBuffRemove[i] == angerDebuffID) {
								armys[action.defensers[i]].infoPanel.nameLabel.color = Color.white;
							}							
							if(armys[action.defensers[i]].buffEffect != null) {
								GameObject.DestroyObject(armys[action.defensers[i]].buffEffect);
								armys[action.defensers[i]].buffEffect = null;
							}
						}
					}

					if(i < action.defensersBuffAdd.Count) {
						if (action.defensersBuffAdd[i] > 0) {
							RTPBuffCSV curBuffData = Main.gGlobal.gCSVManager.m_rtpBuffData.GetRTPBuffData((int)action.defensersBuffAdd[i]);
							if(action.defensersBuffAdd[i] == duelDebuffID) {
								armys[action.defensers[i]].infoPanel.nameLabel.color = Color.red;
							} else if(action.defensersBuffAdd[i] == angerDebuffID) {
								armys[action.defensers[i]].infoPanel.nameLabel.color = Color.cyan;
							}
							// A buff id with no table row still sets the name colour but has no
							// effect prefab.
							GameObject go = curBuffData == null ? null : Resources.Load("Prefab/Effect/" + curBuffData.buff_Effect_H) as GameObject;
								if(go != null)  {
									if(armys[action.defensers[i]].buffEffect != null) {
										Destroy(armys[action.defensers[i]].buffEffect);
										armys[action.defensers[i]].buffEffect = null;
									}
									if(armys[action.defensers[i]].buffEffect == null) {
										armys[action.defensers[i]].buffEffect = (GameObject)GameObject.Instantiate(go
				                                                                       , new Vector3(0, 0, 0), Quaternion.identity);
										armys[action.defensers[i]].buffEffect.transform.parent = armys[action.defensers[i]].infoPanel.battleEffect.transform;
										armys[action.defensers[i]].buffEffect.transform.localPosition = new Vector3(0, 0, 0);
										armys[action.defensers[i]].buffEffect.transform.localScale = new Vector3(1, 1, 1);
									}
								}
						}
					}
					// HP is clamped to 0..maxHP; e.g. 300 HP hit for -450 ends at 0, and the
					// refresh below then runs the death handling.
					armys[action.defensers[i]].curHP += action.hurtNum[i];
					
					if (armys[action.defensers[i]].curHP > armys[action.defensers[i]].maxHP) {
						armys[action.defensers[i]].curHP = armys[action.defensers[i]].maxHP;	
					} else 
					if (armys[action.defensers[i]].curHP < 0) {
						armys[action.defensers[i]].curHP = 0;
					}
					armys[action.defensers[i]].RefreshArmyDisplay();	
				}
			}
			// One delay per damage entry, however many defenders it holds.
			next_action_time += 0.8f;
		}
	}
	

	/// <summary>
	/// Ends playback early: stopBattle makes Update stop dequeuing, open duel panels close and the
	/// result panel opens with both leaders. During the tutorial, the tutorial is told the battle
	/// is over once the result animation's length has elapsed.
	/// </summary>
	public void ShowResult() {
		stopBattle = true;
		if(panelBattle1On1Both.activeSelf) {
			panelBattle1On1Both.SetActive(false);
		}
		if(panelBattle1On1Single.activeSelf) {
			panelBattle1On1Single.SetActive(false);
		}

		panelBattleResultGO.SetActive(true);
		panelBattleResult.SetInfo(curbattleResult, leaderLeft, leaderRight);
		resultShown = true;
		if(!Main.gPlayer.TutorialCompleted) {
			//wait for animation end
			StartCoroutine(WaitResultAnimEnd(panelBattleResult.battleResultAnim.clip.length));
		}
	}

	/// <summary>
	/// Waits the given seconds, then notifies the tutorial panel.
	/// </summary>
	private IEnumerator WaitResultAnimEnd(float animLength)
	{
		yield return new WaitForSeconds (animLength);
		Main.gUIManager.panelTutorial.TutorialBattleCompleted ();
	}

	///////////////////// game update ///////////////////////
	public void Update() {
		// Per frame: count the delay down; once it is zero, advance sides with empty fronts and,
		// if nothing is moving or animating, run the next entry or, with the queue empty, open the
		// result panel once. Squads update every frame regardless.
		float time = Time.deltaTime;
		if (next_action_time > 0f) {
			// The last partial frame snaps the delay to exactly zero, which the checks below need;
			// e.g. 0.5 s at 0.2 s frames goes 0.3, 0.1, then 0.
			if (next_action_time < time) {
				next_action_time = 0;
				ResetNum();
			} else {
				next_action_time -= time;
			}
		}
		if (next_action_time == 0f) {
			MoveArmy();
			if (!ArmyIsMovingOrAniPlaying()) {
				// One entry per pass; the delay it adds holds back the next.
				if (attakQueueList.Count > 0 && next_action_time == 0f) {
					attackQueue	curAction = attakQueueList[0];
					attakQueueList.RemoveAt(0);					
					PerformAction(curAction);
				}
				else
				if (attakQueueList.Count == 0 && !resultShown){
					
						// Same as ShowResult but without setting stopBattle or closing duel
						// panels.
						panelBattleResultGO.SetActive(true);
						panelBattleResult.SetInfo(curbattleResult, leaderLeft, leaderRight);
						resultShown = true;
					
					if(!Main.gPlayer.TutorialCompleted) {
						//wait for animation end to show tutorial popup
						StartCoroutine(WaitResultAnimEnd(panelBattleResult.battleResultAnim.clip.length));
					}
				}	
			}	
		}
			
		// Only the first ten squads are animated and moved, as in the other per-squad loops.
		if (armys != null) {
			for (int i=0;i<10;++i) {
				if (armys[i] != null) {
					armys[i].Update(time);
				}
			}
		}
	}

	public void StartBattle() {
		
	}

	public void EnterScene() {

	}

	/// <summary>
	/// Empties the queue and drops the first ten squads, destroying their buff effects; the info
	/// panels stay and are reused by the next InitBattleScene.
	/// </summary>
	public void LeaveScene() {
		attakQueueList.Clear();
		if (armys != null) {
			for (int i=0;i<10;++i) {
				if (armys[i] != null) {
					if(armys[i].buffEffect != null) {
						GameObject.DestroyObject(armys[i].buffEffect);
						armys[i].buffEffect = null;
					}
					armys[i] = null;
				}
			}
		}
	}
	
}
