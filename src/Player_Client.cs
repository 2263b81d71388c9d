#pragma warning disable 109
using System.Collections.Generic;
using Dradenia.Network;

public abstract partial class Player_Client : NetObject
{
	private _fields attribute;
	
	/// <summary>
	/// Sets the inherited classId to the player class constant, so every subclass instance reports
	/// that id through the base constructor.
	/// </summary>
	public Player_Client()
	{
		classId = (ushort)RPC_Player_Enum.Player_CLASSID;
	}
	
	/// <summary>
	/// Writes fixed key/value pairs into the shared Main.gGlobal.gSecretMap by plain indexer
	/// assignment. A second call overwrites each key with the same value and leaves the map
	/// unchanged. Keys already present from elsewhere are replaced rather than rejected. Each
	/// header id passed to WritePackHeader by the request methods in this class is one of these
	/// keys, so a new request id needs a matching entry here.
	/// </summary>
	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[39867] = 1733587884u;
		Main.gGlobal.gSecretMap[39256] = 949827427u;
		Main.gGlobal.gSecretMap[35595] = 1912102995u;
		Main.gGlobal.gSecretMap[39461] = 1535913753u;
		Main.gGlobal.gSecretMap[35037] = 1167603820u;
		Main.gGlobal.gSecretMap[38995] = 1333723696u;
		Main.gGlobal.gSecretMap[37805] = 1716202180u;
		Main.gGlobal.gSecretMap[39595] = 1229266663u;
		Main.gGlobal.gSecretMap[39362] = 546268044u;
		Main.gGlobal.gSecretMap[37144] = 1011373698u;
		Main.gGlobal.gSecretMap[35150] = 647978437u;
		Main.gGlobal.gSecretMap[39946] = 575350147u;
		Main.gGlobal.gSecretMap[38699] = 1367821715u;
		Main.gGlobal.gSecretMap[38274] = 1803884262u;
		Main.gGlobal.gSecretMap[35237] = 1026973052u;
		Main.gGlobal.gSecretMap[38807] = 1623278898u;
		Main.gGlobal.gSecretMap[39456] = 423170501u;
		Main.gGlobal.gSecretMap[39365] = 613241476u;
		Main.gGlobal.gSecretMap[36166] = 266734684u;
		Main.gGlobal.gSecretMap[39407] = 563563737u;
		Main.gGlobal.gSecretMap[39011] = 606302486u;
		Main.gGlobal.gSecretMap[38360] = 1674602048u;
		Main.gGlobal.gSecretMap[35397] = 1779309874u;
		Main.gGlobal.gSecretMap[35798] = 1726890176u;
		Main.gGlobal.gSecretMap[39488] = 421992019u;
		Main.gGlobal.gSecretMap[37397] = 543120404u;
		Main.gGlobal.gSecretMap[39565] = 920081525u;
		Main.gGlobal.gSecretMap[35533] = 1137379210u;
		Main.gGlobal.gSecretMap[35179] = 241444750u;
		Main.gGlobal.gSecretMap[39485] = 1220224172u;
		Main.gGlobal.gSecretMap[35602] = 1739539663u;
		Main.gGlobal.gSecretMap[36606] = 1560287092u;
		Main.gGlobal.gSecretMap[35410] = 5525705u;
		Main.gGlobal.gSecretMap[36528] = 48367426u;
		Main.gGlobal.gSecretMap[37341] = 1124291302u;
		Main.gGlobal.gSecretMap[38978] = 1800806349u;
		Main.gGlobal.gSecretMap[39652] = 656880614u;
		Main.gGlobal.gSecretMap[35028] = 2073519036u;
		Main.gGlobal.gSecretMap[37344] = 389745775u;
		Main.gGlobal.gSecretMap[36165] = 721316533u;
		Main.gGlobal.gSecretMap[38369] = 1180592591u;
		Main.gGlobal.gSecretMap[36403] = 1357980419u;
		Main.gGlobal.gSecretMap[38123] = 234561141u;
		Main.gGlobal.gSecretMap[35520] = 1681486618u;
		Main.gGlobal.gSecretMap[35876] = 1386873056u;
		Main.gGlobal.gSecretMap[38258] = 1680241061u;
		Main.gGlobal.gSecretMap[36333] = 462911206u;
		Main.gGlobal.gSecretMap[35288] = 2034658030u;
		Main.gGlobal.gSecretMap[37613] = 168174748u;
		Main.gGlobal.gSecretMap[36736] = 513351854u;
		Main.gGlobal.gSecretMap[38758] = 1188453726u;
		Main.gGlobal.gSecretMap[39549] = 629878189u;
		Main.gGlobal.gSecretMap[36971] = 1511152272u;
		Main.gGlobal.gSecretMap[36484] = 1981827267u;
		Main.gGlobal.gSecretMap[39548] = 1156255543u;
		Main.gGlobal.gSecretMap[36734] = 1510431502u;
		Main.gGlobal.gSecretMap[36729] = 816971906u;
		Main.gGlobal.gSecretMap[37114] = 1016728447u;
		Main.gGlobal.gSecretMap[37003] = 632302288u;
		Main.gGlobal.gSecretMap[36115] = 1660360200u;
		Main.gGlobal.gSecretMap[37751] = 317159390u;
		Main.gGlobal.gSecretMap[37679] = 112267025u;
		Main.gGlobal.gSecretMap[39545] = 203716124u;
		Main.gGlobal.gSecretMap[39307] = 1120347143u;
		Main.gGlobal.gSecretMap[35276] = 367798881u;
		Main.gGlobal.gSecretMap[37068] = 904597526u;
		Main.gGlobal.gSecretMap[37906] = 791104622u;
		Main.gGlobal.gSecretMap[35912] = 1849387119u;
		Main.gGlobal.gSecretMap[39450] = 378819590u;
		Main.gGlobal.gSecretMap[39174] = 632515497u;
		Main.gGlobal.gSecretMap[37795] = 1065556408u;
		Main.gGlobal.gSecretMap[36981] = 2018584250u;
		Main.gGlobal.gSecretMap[39171] = 1043348257u;
		Main.gGlobal.gSecretMap[37476] = 334963112u;
		Main.gGlobal.gSecretMap[37014] = 936382189u;
		Main.gGlobal.gSecretMap[36793] = 1114387376u;
		Main.gGlobal.gSecretMap[37538] = 1477987884u;
		Main.gGlobal.gSecretMap[39229] = 1215241665u;
		Main.gGlobal.gSecretMap[35926] = 537748687u;
		Main.gGlobal.gSecretMap[36894] = 786064871u;
		Main.gGlobal.gSecretMap[37649] = 432155220u;
		Main.gGlobal.gSecretMap[38817] = 849172475u;
		Main.gGlobal.gSecretMap[36625] = 540624039u;
		Main.gGlobal.gSecretMap[37755] = 1912894620u;
		Main.gGlobal.gSecretMap[36626] = 454982884u;
		Main.gGlobal.gSecretMap[35661] = 2004095852u;
		Main.gGlobal.gSecretMap[37279] = 28462483u;
		Main.gGlobal.gSecretMap[36709] = 2124374511u;
		Main.gGlobal.gSecretMap[35684] = 11413467u;
		Main.gGlobal.gSecretMap[38713] = 1308442283u;
		Main.gGlobal.gSecretMap[35769] = 1972180785u;
		Main.gGlobal.gSecretMap[39221] = 2059610306u;
		Main.gGlobal.gSecretMap[39044] = 164505871u;
		Main.gGlobal.gSecretMap[39988] = 429399371u;
		Main.gGlobal.gSecretMap[38955] = 1380142215u;
		Main.gGlobal.gSecretMap[35738] = 1837174292u;
		Main.gGlobal.gSecretMap[36913] = 986394767u;
		Main.gGlobal.gSecretMap[35462] = 330913180u;
		Main.gGlobal.gSecretMap[35291] = 17774931u;
		Main.gGlobal.gSecretMap[37063] = 1181563480u;
		Main.gGlobal.gSecretMap[36377] = 555172853u;
		Main.gGlobal.gSecretMap[39711] = 1771521963u;
		Main.gGlobal.gSecretMap[36598] = 1825271163u;
		Main.gGlobal.gSecretMap[36851] = 219489225u;
		Main.gGlobal.gSecretMap[39160] = 1021982165u;
		Main.gGlobal.gSecretMap[38861] = 1149270318u;
		Main.gGlobal.gSecretMap[36258] = 967988530u;
		Main.gGlobal.gSecretMap[35409] = 113116371u;
		Main.gGlobal.gSecretMap[37254] = 1861812282u;
		Main.gGlobal.gSecretMap[39424] = 563237578u;
		Main.gGlobal.gSecretMap[36366] = 1902862545u;
		Main.gGlobal.gSecretMap[36549] = 1691575668u;
		Main.gGlobal.gSecretMap[38205] = 9911564u;
		Main.gGlobal.gSecretMap[35042] = 1687038109u;
		Main.gGlobal.gSecretMap[37890] = 503456107u;
		Main.gGlobal.gSecretMap[39847] = 1278752109u;
		Main.gGlobal.gSecretMap[36112] = 1131626871u;
		Main.gGlobal.gSecretMap[36325] = 55117331u;
		Main.gGlobal.gSecretMap[35315] = 254306974u;
		Main.gGlobal.gSecretMap[37329] = 500500857u;
		Main.gGlobal.gSecretMap[36631] = 402281305u;
		Main.gGlobal.gSecretMap[35051] = 1946314337u;
		Main.gGlobal.gSecretMap[37099] = 1955529986u;
		Main.gGlobal.gSecretMap[37814] = 1366194872u;
		Main.gGlobal.gSecretMap[39283] = 674113765u;
		Main.gGlobal.gSecretMap[35901] = 165416716u;
		Main.gGlobal.gSecretMap[36198] = 1826042219u;
		Main.gGlobal.gSecretMap[39176] = 1925390171u;
		Main.gGlobal.gSecretMap[36448] = 1048261890u;
		Main.gGlobal.gSecretMap[37938] = 1371307081u;
		Main.gGlobal.gSecretMap[38751] = 1214076166u;
		Main.gGlobal.gSecretMap[37403] = 143725777u;
		Main.gGlobal.gSecretMap[35441] = 516248754u;
		Main.gGlobal.gSecretMap[38859] = 1094845911u;
		Main.gGlobal.gSecretMap[36991] = 835725733u;
		Main.gGlobal.gSecretMap[39077] = 1907446978u;
		Main.gGlobal.gSecretMap[37745] = 2031449754u;
		Main.gGlobal.gSecretMap[35745] = 635855958u;
		Main.gGlobal.gSecretMap[35060] = 824538237u;
		Main.gGlobal.gSecretMap[35519] = 212289138u;
		Main.gGlobal.gSecretMap[39145] = 570295410u;
		Main.gGlobal.gSecretMap[39885] = 1022703378u;
		Main.gGlobal.gSecretMap[38884] = 1097290334u;
		Main.gGlobal.gSecretMap[35283] = 396588808u;
		// The return value carries no data; it is 0 on every call.
		return 0;
	}
	
	/// <summary>
	/// Dispatches one incoming RPC aimed at this object. The caller has already chosen the object
	/// and supplies the rpcID and a buffer positioned at that RPC's payload. Each case reads only
	/// its own fields, in wire order, and then calls the matching handler. Any change to a case's
	/// read order or types breaks decoding of every later field in that packet.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		// The ushort is cast to the enum without validation. An id that matches no case falls to
		// default, where nothing is read and no handler runs.
		switch ((RPC_Player_Enum)rpcID)
		{
		case RPC_Player_Enum.RPC_Player_UP_STATE:
		{
			// ReadMask consumes its part of the payload first and UpdateAttribute reads what
			// follows, so the two calls must keep this order. In this class UpdateAttribute reads
			// nothing, so only ReadMask touches the buffer unless a subclass overrides it.
			ReadMask(packetBuff);
			UpdateAttribute(packetBuff);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_IAPResult:
		{
			// Each field is declared with a zero or empty default and then filled through Read by
			// ref. This declare-then-read pattern repeats in every case below.
			uint ItemID_0 = 0u;
			packetBuff.Read(ref ItemID_0);
			CB_IAPResult(ItemID_0);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynEventTime:
		{
			// Three lists are read back to back, and each Read returns a filled list in place of
			// the empty one passed in. Nothing here checks that the event type, start and end
			// lists have the same length before they reach the handler.
			List<ushort> eventTypeVec_1 = new List<ushort>();
			packetBuff.Read(ref eventTypeVec_1);
			List<uint> startTimeVec_1 = new List<uint>();
			packetBuff.Read(ref startTimeVec_1);
			List<uint> endTimeVec_1 = new List<uint>();
			packetBuff.Read(ref endTimeVec_1);
			CB_SynEventTime(eventTypeVec_1, startTimeVec_1, endTimeVec_1);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_DailyReward:
		{
			// The wire order is one ushort followed by two uints; the same shape is used by the
			// share-reward case further down.
			ushort iRewardID_2 = 0;
			packetBuff.Read(ref iRewardID_2);
			uint iRewardPartnerID_2 = 0u;
			packetBuff.Read(ref iRewardPartnerID_2);
			uint iRewardItemID_2 = 0u;
			packetBuff.Read(ref iRewardItemID_2);
			CB_DailyReward(iRewardID_2, iRewardPartnerID_2, iRewardItemID_2);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynAccount:
		{
			{
				// A polymorphic object arrives as a ushort class id followed by its body.
				// CreateObject picks the concrete NetObject type from that id, and the generic
				// Read then fills that instance. The extra braces keep the _classId local scoped
				// to this case.
				ushort _classId_3 = 0;
				packetBuff.Read(ref _classId_3);
				NetObject account3;
				account3 = NetObject.CreateObject(_classId_3);
				packetBuff.Read<NetObject>(ref account3);
				CB_SynAccount(account3);
			}
			// This break sits inside the case braces rather than after them. It still ends the
			// switch section, exactly like the breaks placed outside the braces in other cases.
			break;
		}
		case RPC_Player_Enum.RPC_Player_CB_SynPartnerGrp:
		{
			// A new NetGroup is created for every packet, so the handler receives a fresh group.
			// That group is filled by Read and is never reused between calls.
			NetGroup partnerGrp_4 = new NetGroup();
			packetBuff.Read<NetGroup>(ref partnerGrp_4);
			// The group's body comes before the bool flag on the wire, so the flag can only be
			// read after the whole group has been consumed.
			bool bNotify_4 = false;
			packetBuff.Read(ref bNotify_4);
			CB_SynPartnerGrp(partnerGrp_4, bNotify_4);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynItemGrp:
		{
			NetGroup itemGrp_5 = new NetGroup();
			packetBuff.Read<NetGroup>(ref itemGrp_5);
			bool bNotify_5 = false;
			packetBuff.Read(ref bNotify_5);
			CB_SynItemGrp(itemGrp_5, bNotify_5);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynMailGrp:
		{
			NetGroup mailGrp_6 = new NetGroup();
			packetBuff.Read<NetGroup>(ref mailGrp_6);
			// Same shape as the partner and item cases, a group then a bool, but the flag is
			// passed to the handler as bInit.
			bool bInit_6 = false;
			packetBuff.Read(ref bInit_6);
			CB_SynMailGrp(mailGrp_6, bInit_6);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynFriendGrp:
		{
			// Friend and quest-history groups carry no trailing flag, so the handler gets only the
			// group.
			NetGroup friendGrp_7 = new NetGroup();
			packetBuff.Read<NetGroup>(ref friendGrp_7);
			CB_SynFriendGrp(friendGrp_7);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynQuestHisGrp:
		{
			NetGroup questHisGrp_8 = new NetGroup();
			packetBuff.Read<NetGroup>(ref questHisGrp_8);
			CB_SynQuestHisGrp(questHisGrp_8);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynStackItemGrp:
		{
			// Mirrors the partner and item group cases: a NetGroup followed by a bool notify flag.
			NetGroup StackItemGrp_9 = new NetGroup();
			packetBuff.Read<NetGroup>(ref StackItemGrp_9);
			bool bNotify_9 = false;
			packetBuff.Read(ref bNotify_9);
			CB_SynStackItemGrp(StackItemGrp_9, bNotify_9);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynChapterGrp:
		{
			NetGroup chapterGrp_10 = new NetGroup();
			packetBuff.Read<NetGroup>(ref chapterGrp_10);
			CB_SynChapterGrp(chapterGrp_10);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynCardListRewardGrp:
		{
			NetGroup rewardGrp_11 = new NetGroup();
			packetBuff.Read<NetGroup>(ref rewardGrp_11);
			CB_SynCardListRewardGrp(rewardGrp_11);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynTeamFormationGrp:
		{
			NetGroup teamGrp_12 = new NetGroup();
			packetBuff.Read<NetGroup>(ref teamGrp_12);
			CB_SynTeamFormationGrp(teamGrp_12);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_ActionError:
		{
			// Two ushorts, action type then error key, are read in that order and passed straight
			// through without interpretation.
			ushort iActionType_13 = 0;
			packetBuff.Read(ref iActionType_13);
			ushort iErrorKey_13 = 0;
			packetBuff.Read(ref iErrorKey_13);
			CB_ActionError(iActionType_13, iErrorKey_13);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GetCardListReward:
		{
			// Five uints are read in a fixed order (group, reward count, item type, item id, item
			// count). Swapping any two reads would silently hand the wrong values to the handler,
			// because all five share one type.
			uint iGroupID_14 = 0u;
			packetBuff.Read(ref iGroupID_14);
			uint iRewardCount_14 = 0u;
			packetBuff.Read(ref iRewardCount_14);
			uint iItemType_14 = 0u;
			packetBuff.Read(ref iItemType_14);
			uint iItemID_14 = 0u;
			packetBuff.Read(ref iItemID_14);
			uint iItemCount_14 = 0u;
			packetBuff.Read(ref iItemCount_14);
			CB_GetCardListReward(iGroupID_14, iRewardCount_14, iItemType_14, iItemID_14, iItemCount_14);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_DoQuest:
		{
			// A single result byte is forwarded unchanged; its meaning is left to the handler.
			byte result_15 = 0;
			packetBuff.Read(ref result_15);
			CB_DoQuest(result_15);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_PKList:
		{
			// The account list comes as one NetGroup with nothing after it.
			NetGroup accountGrp_16 = new NetGroup();
			packetBuff.Read<NetGroup>(ref accountGrp_16);
			CB_PKList(accountGrp_16);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_BattleResult:
		{
			// The longest decode in this switch reads, in order: two groups, a battle type byte, a
			// nickname string, a class-id-prefixed NetObject, a uint, a guild name string and two
			// uints. All nine values go to CB_BattleResult in read order.
			NetGroup battleUnitData_17 = new NetGroup();
			packetBuff.Read<NetGroup>(ref battleUnitData_17);
			NetGroup battleTurnData_17 = new NetGroup();
			packetBuff.Read<NetGroup>(ref battleTurnData_17);
			byte iBattleType_17 = 0;
			packetBuff.Read(ref iBattleType_17);
			// Strings start as string.Empty and are replaced by the read value, so an empty string
			// on the wire and the default look the same to the handler.
			string targetNickName_17 = string.Empty;
			packetBuff.Read(ref targetNickName_17);
			{
				// The nested object follows the nickname directly. Its class id must be read
				// before CreateObject can pick the type that then consumes the body.
				ushort _classId_17 = 0;
				packetBuff.Read(ref _classId_17);
				NetObject battleResult_17;
				battleResult_17 = NetObject.CreateObject(_classId_17);
				packetBuff.Read<NetObject>(ref battleResult_17);
				// The fields after the nested object lie beyond its body in the stream, so they
				// can only be read once that object has been fully consumed.
				uint iBGID_17 = 0u;
				packetBuff.Read(ref iBGID_17);
				string guildName_17 = string.Empty;
				packetBuff.Read(ref guildName_17);
				uint iHelperUID_17 = 0u;
				packetBuff.Read(ref iHelperUID_17);
				uint iHelperCharacterID_17 = 0u;
				packetBuff.Read(ref iHelperCharacterID_17);
				CB_BattleResult(battleUnitData_17, battleTurnData_17, iBattleType_17, targetNickName_17, battleResult_17, iBGID_17, guildName_17, iHelperUID_17, iHelperCharacterID_17);
			}
			break;
		}
		case RPC_Player_Enum.RPC_Player_CB_PreFightResult:
		{
			{
				// Carries only a class-id-prefixed object, decoded the same way as the account in
				// the SynAccount case.
				ushort _classId_18 = 0;
				packetBuff.Read(ref _classId_18);
				NetObject RTPPreFightResult_18;
				RTPPreFightResult_18 = NetObject.CreateObject(_classId_18);
				packetBuff.Read<NetObject>(ref RTPPreFightResult_18);
				CB_PreFightResult(RTPPreFightResult_18);
			}
			break;
		}
		case RPC_Player_Enum.RPC_Player_CB_DoFight:
		{
			// Fight, rename and start-character replies each carry one byte that is passed through
			// as is.
			byte resultCode_19 = 0;
			packetBuff.Read(ref resultCode_19);
			CB_DoFight(resultCode_19);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_ChangeName:
		{
			byte result_20 = 0;
			packetBuff.Read(ref result_20);
			CB_ChangeName(result_20);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SelectCharacter:
		{
			// The character selection list is read as a whole List<uint> and handed over directly.
			List<uint> charSelects_21 = new List<uint>();
			packetBuff.Read(ref charSelects_21);
			CB_SelectCharacter(charSelects_21);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GetStartCharacter:
		{
			byte success_22 = 0;
			packetBuff.Read(ref success_22);
			CB_GetStartCharacter(success_22);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_Rewards:
		{
			// Seven values are read: six uints (exp, bonus exp, money, bonus money, partner id,
			// item id) and then the rewardType byte last. The handler's parameter order matches
			// this read order exactly.
			uint exp_23 = 0u;
			packetBuff.Read(ref exp_23);
			uint boundsExp_23 = 0u;
			packetBuff.Read(ref boundsExp_23);
			uint money_23 = 0u;
			packetBuff.Read(ref money_23);
			uint boundsMoney_23 = 0u;
			packetBuff.Read(ref boundsMoney_23);
			uint partner_id_23 = 0u;
			packetBuff.Read(ref partner_id_23);
			uint item_id_23 = 0u;
			packetBuff.Read(ref item_id_23);
			byte rewardType_23 = 0;
			packetBuff.Read(ref rewardType_23);
			CB_Rewards(exp_23, boundsExp_23, money_23, boundsMoney_23, partner_id_23, item_id_23, rewardType_23);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_ChapterRewards:
		{
			// Three uints are read: chapter id, partner id and item id.
			uint chapterID_24 = 0u;
			packetBuff.Read(ref chapterID_24);
			uint partner_id_24 = 0u;
			packetBuff.Read(ref partner_id_24);
			uint item_id_24 = 0u;
			packetBuff.Read(ref item_id_24);
			CB_ChapterRewards(chapterID_24, partner_id_24, item_id_24);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_UpgradeCardResult:
		{
			{
				// Before and after states arrive as two separately typed objects, each with its
				// own class id prefix, so the two may be different NetObject subclasses.
				ushort _classId_25 = 0;
				packetBuff.Read(ref _classId_25);
				NetObject orgInfo_25;
				orgInfo_25 = NetObject.CreateObject(_classId_25);
				packetBuff.Read<NetObject>(ref orgInfo_25);
				// The shared _classId local is reset and reused for the second object's id. The
				// following Read overwrites it anyway, so the reset only puts back the starting
				// value.
				_classId_25 = 0;
				packetBuff.Read(ref _classId_25);
				NetObject lastInfo_25;
				lastInfo_25 = NetObject.CreateObject(_classId_25);
				packetBuff.Read<NetObject>(ref lastInfo_25);
				// After both objects come a List<uint> and a bool, which are read only once the
				// second object's body has been consumed.
				List<uint> nextExpList_25 = new List<uint>();
				packetBuff.Read(ref nextExpList_25);
				bool bGreatSuccess_25 = false;
				packetBuff.Read(ref bGreatSuccess_25);
				CB_UpgradeCardResult(orgInfo_25, lastInfo_25, nextExpList_25, bGreatSuccess_25);
			}
			break;
		}
		case RPC_Player_Enum.RPC_Player_CB_AwakeCard:
		{
			{
				// Same two-object layout as the upgrade case, but with no list or flag after the
				// second object.
				ushort _classId_26 = 0;
				packetBuff.Read(ref _classId_26);
				NetObject orgInfo_26;
				orgInfo_26 = NetObject.CreateObject(_classId_26);
				packetBuff.Read<NetObject>(ref orgInfo_26);
				_classId_26 = 0;
				packetBuff.Read(ref _classId_26);
				NetObject lastInfo_26;
				lastInfo_26 = NetObject.CreateObject(_classId_26);
				packetBuff.Read<NetObject>(ref lastInfo_26);
				CB_AwakeCard(orgInfo_26, lastInfo_26);
			}
			break;
		}
		case RPC_Player_Enum.RPC_Player_CB_SellCardResult:
		{
			// A single uint amount is forwarded to the sell-card handler.
			uint iMoneyEarn_27 = 0u;
			packetBuff.Read(ref iMoneyEarn_27);
			CB_SellCardResult(iMoneyEarn_27);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynCardDeleteGrp:
		{
			// Two independent uint lists are read, partner ids first, then item ids; they need not
			// be the same length.
			List<uint> partnerGrp_28 = new List<uint>();
			packetBuff.Read(ref partnerGrp_28);
			List<uint> itemGrp_28 = new List<uint>();
			packetBuff.Read(ref itemGrp_28);
			CB_SynCardDeleteGrp(partnerGrp_28, itemGrp_28);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_RequestChargeShopList:
		{
			// The shop data is one NetGroup and nothing else.
			NetGroup chargeShopData_29 = new NetGroup();
			packetBuff.Read<NetGroup>(ref chargeShopData_29);
			CB_RequestChargeShopList(chargeShopData_29);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_BuyItemsInChangeShop:
		{
			// A shop id is followed by two parallel lists of id types and ids. Their lengths are
			// not compared here.
			uint CharpshopID_30 = 0u;
			packetBuff.Read(ref CharpshopID_30);
			List<uint> IDTypeList_30 = new List<uint>();
			packetBuff.Read(ref IDTypeList_30);
			List<uint> IDList_30 = new List<uint>();
			packetBuff.Read(ref IDList_30);
			CB_BuyItemsInChangeShop(CharpshopID_30, IDTypeList_30, IDList_30);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_MixProduct:
		{
			// Two uints are read, result type then result id.
			uint resultType_31 = 0u;
			packetBuff.Read(ref resultType_31);
			uint resultID_31 = 0u;
			packetBuff.Read(ref resultID_31);
			CB_MixProduct(resultType_31, resultID_31);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_StackItemPKList:
		{
			// A group is followed by a uint item id, the reverse of the order in which the
			// handler's name lists them.
			NetGroup accountGrp_32 = new NetGroup();
			packetBuff.Read<NetGroup>(ref accountGrp_32);
			uint itemID_32 = 0u;
			packetBuff.Read(ref itemID_32);
			CB_StackItemPKList(accountGrp_32, itemID_32);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_StackItemGet:
		{
			uint itemID_33 = 0u;
			packetBuff.Read(ref itemID_33);
			CB_StackItemGet(itemID_33);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_MailSent:
		{
			// The mail-sent result is a ushort, wider than the byte results used by most other
			// replies.
			ushort sendResult_34 = 0;
			packetBuff.Read(ref sendResult_34);
			CB_MailSent(sendResult_34);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_DeleteMail:
		{
			// The id list comes before the success flag, so the flag cannot be read until the
			// whole list has been consumed.
			List<uint> mailIDs_35 = new List<uint>();
			packetBuff.Read(ref mailIDs_35);
			bool success_35 = false;
			packetBuff.Read(ref success_35);
			CB_DeleteMail(mailIDs_35, success_35);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GetMailAttachment:
		{
			// Reads a mail id, a success flag, and then three parallel uint lists (id types, ids,
			// stack counts). Consumers are expected to index the three lists together.
			uint mailId_36 = 0u;
			packetBuff.Read(ref mailId_36);
			bool success_36 = false;
			packetBuff.Read(ref success_36);
			List<uint> idTypeList_36 = new List<uint>();
			packetBuff.Read(ref idTypeList_36);
			List<uint> idList_36 = new List<uint>();
			packetBuff.Read(ref idList_36);
			List<uint> stackList_36 = new List<uint>();
			packetBuff.Read(ref stackList_36);
			CB_GetMailAttachment(mailId_36, success_36, idTypeList_36, idList_36, stackList_36);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SearchOnlinePlayerByLevelRange:
		{
			// The online player list arrives as a single NetGroup.
			NetGroup onlinePlayerList_37 = new NetGroup();
			packetBuff.Read<NetGroup>(ref onlinePlayerList_37);
			CB_SearchOnlinePlayerByLevelRange(onlinePlayerList_37);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SendFriendRequest:
		{
			// Friend request and accept replies each forward one result byte.
			byte result_38 = 0;
			packetBuff.Read(ref result_38);
			CB_SendFriendRequest(result_38);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_AcceptFriendRequest:
		{
			byte result_39 = 0;
			packetBuff.Read(ref result_39);
			CB_AcceptFriendRequest(result_39);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_DeleteFriend:
		{
			// The flag is read before the target id, an order opposite to most other cases where
			// ids come first.
			bool bNotify_40 = false;
			packetBuff.Read(ref bNotify_40);
			uint target_id_40 = 0u;
			packetBuff.Read(ref target_id_40);
			CB_DeleteFriend(bNotify_40, target_id_40);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_PKBattleResult:
		{
			// Eight fields mix bytes, bools, uints and a string: battle type, win flag, money
			// change, enemy name, reward item id, renown, exp and a can-fight-again flag.
			byte iBattleType_41 = 0;
			packetBuff.Read(ref iBattleType_41);
			bool bIsWin_41 = false;
			packetBuff.Read(ref bIsWin_41);
			uint iMoneyChange_41 = 0u;
			packetBuff.Read(ref iMoneyChange_41);
			string strEnemyName_41 = string.Empty;
			packetBuff.Read(ref strEnemyName_41);
			uint iRewardItemID_41 = 0u;
			packetBuff.Read(ref iRewardItemID_41);
			uint renown_41 = 0u;
			packetBuff.Read(ref renown_41);
			uint exp_41 = 0u;
			packetBuff.Read(ref exp_41);
			bool canFightAgain_41 = false;
			packetBuff.Read(ref canFightAgain_41);
			CB_PKBattleResult(iBattleType_41, bIsWin_41, iMoneyChange_41, strEnemyName_41, iRewardItemID_41, renown_41, exp_41, canFightAgain_41);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_CollectionList:
		{
			// Collection ids are uints while collection types are ushorts. The two lists are read
			// separately, and their lengths are not checked against each other.
			List<uint> collectionID_42 = new List<uint>();
			packetBuff.Read(ref collectionID_42);
			List<ushort> collectionType_42 = new List<ushort>();
			packetBuff.Read(ref collectionType_42);
			CB_CollectionList(collectionID_42, collectionType_42);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_PingCheck:
		{
			// The ping reply returns two uints, the time value passed to PingCheck followed by a
			// second time value.
			uint iTime_43 = 0u;
			packetBuff.Read(ref iTime_43);
			uint iServerTime_43 = 0u;
			packetBuff.Read(ref iServerTime_43);
			CB_PingCheck(iTime_43, iServerTime_43);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_ShareReward:
		{
			// Same layout as the daily-reward case: a ushort id and two uints.
			ushort iRewardID_44 = 0;
			packetBuff.Read(ref iRewardID_44);
			uint iRewardPartnerID_44 = 0u;
			packetBuff.Read(ref iRewardPartnerID_44);
			uint iRewardItemID_44 = 0u;
			packetBuff.Read(ref iRewardItemID_44);
			CB_ShareReward(iRewardID_44, iRewardPartnerID_44, iRewardItemID_44);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_PerformNewbieAction:
		{
			// Echoes a single uint step value to the handler.
			uint iStep_45 = 0u;
			packetBuff.Read(ref iStep_45);
			CB_PerformNewbieAction(iStep_45);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GetRankingList:
		{
			// A byte type and four uints come before the NetGroup, so the group is always the last
			// field read.
			byte iType_46 = 0;
			packetBuff.Read(ref iType_46);
			uint iCurRanking_46 = 0u;
			packetBuff.Read(ref iCurRanking_46);
			uint iLastUpdateTime_46 = 0u;
			packetBuff.Read(ref iLastUpdateTime_46);
			uint iRanking_46 = 0u;
			packetBuff.Read(ref iRanking_46);
			uint iTotalSize_46 = 0u;
			packetBuff.Read(ref iTotalSize_46);
			NetGroup rankGroup_46 = new NetGroup();
			packetBuff.Read<NetGroup>(ref rankGroup_46);
			CB_GetRankingList(iType_46, iCurRanking_46, iLastUpdateTime_46, iRanking_46, iTotalSize_46, rankGroup_46);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GetReviewReward:
		{
			// One bool is read and passed on.
			bool bSuccess_47 = false;
			packetBuff.Read(ref bSuccess_47);
			CB_GetReviewReward(bSuccess_47);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_ResetStoryChapter:
		{
			// A chapter id is followed by a bool, matching the two values that ResetStoryChapter
			// sends.
			uint iChapterID_48 = 0u;
			packetBuff.Read(ref iChapterID_48);
			bool bSuccess_48 = false;
			packetBuff.Read(ref bSuccess_48);
			CB_ResetStoryChapter(iChapterID_48, bSuccess_48);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_RandomEnemyList:
		{
			// A NetGroup is followed by a bool telling the handler whether the list is full.
			NetGroup reGroup_49 = new NetGroup();
			packetBuff.Read<NetGroup>(ref reGroup_49);
			bool bIsFullList_49 = false;
			packetBuff.Read(ref bIsFullList_49);
			CB_RandomEnemyList(reGroup_49, bIsFullList_49);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GetRandomEnemyDetail:
		{
			// The enemy uid comes before its record group.
			uint iRandomEnemyUID_50 = 0u;
			packetBuff.Read(ref iRandomEnemyUID_50);
			NetGroup reRecordGroup_50 = new NetGroup();
			packetBuff.Read<NetGroup>(ref reRecordGroup_50);
			CB_GetRandomEnemyDetail(iRandomEnemyUID_50, reRecordGroup_50);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_DoAttackRandomEnemy:
		{
			// Returns the uid together with a result byte, so the handler can match the reply to
			// the attacked enemy.
			uint iRandomEnemyUID_51 = 0u;
			packetBuff.Read(ref iRandomEnemyUID_51);
			byte iResult_51 = 0;
			packetBuff.Read(ref iResult_51);
			CB_DoAttackRandomEnemy(iRandomEnemyUID_51, iResult_51);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SafeLockCard:
		{
			// Echoes uid, card type and lock flag after the result byte, mirroring the three
			// fields sent by SafeLockCard.
			byte iResult_52 = 0;
			packetBuff.Read(ref iResult_52);
			uint uid_52 = 0u;
			packetBuff.Read(ref uid_52);
			byte cardType_52 = 0;
			packetBuff.Read(ref cardType_52);
			bool bLock_52 = false;
			packetBuff.Read(ref bLock_52);
			CB_SafeLockCard(iResult_52, uid_52, cardType_52, bLock_52);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_RefreshGMoney:
		{
			// No payload is read; the handler is called with no arguments.
			CB_RefreshGMoney();
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynNoGuild:
		{
			// Like RefreshGMoney, this case reads no payload at all.
			CB_SynNoGuild();
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynGuild:
		{
			{
				// The guild arrives as a class-id-prefixed object, decoded like the account and
				// pre-fight cases.
				ushort _classId_53 = 0;
				packetBuff.Read(ref _classId_53);
				NetObject pGuild_53;
				pGuild_53 = NetObject.CreateObject(_classId_53);
				packetBuff.Read<NetObject>(ref pGuild_53);
				CB_SynGuild(pGuild_53);
			}
			break;
		}
		case RPC_Player_Enum.RPC_Player_CB_SynGuildMember:
		{
			// A type byte precedes the member group.
			byte iType_54 = 0;
			packetBuff.Read(ref iType_54);
			NetGroup memberGrp_54 = new NetGroup();
			packetBuff.Read<NetGroup>(ref memberGrp_54);
			CB_SynGuildMember(iType_54, memberGrp_54);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SynGuildItemList:
		{
			// Item ids and cool-downs come as two parallel uint lists.
			List<uint> itemIDVec_55 = new List<uint>();
			packetBuff.Read(ref itemIDVec_55);
			List<uint> coolDownVec_55 = new List<uint>();
			packetBuff.Read(ref coolDownVec_55);
			CB_SynGuildItemList(itemIDVec_55, coolDownVec_55);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildDoQuest:
		{
			// A single result byte is forwarded unchanged.
			byte result_56 = 0;
			packetBuff.Read(ref result_56);
			CB_GuildDoQuest(result_56);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildQuestRewards:
		{
			// Four uints are followed by a byte reward type, the same tail layout as the plain
			// rewards case.
			uint guildExp_57 = 0u;
			packetBuff.Read(ref guildExp_57);
			uint bonusGuildExp_57 = 0u;
			packetBuff.Read(ref bonusGuildExp_57);
			uint partner_id_57 = 0u;
			packetBuff.Read(ref partner_id_57);
			uint item_id_57 = 0u;
			packetBuff.Read(ref item_id_57);
			byte rewardType_57 = 0;
			packetBuff.Read(ref rewardType_57);
			CB_GuildQuestRewards(guildExp_57, bonusGuildExp_57, partner_id_57, item_id_57, rewardType_57);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildCreate:
		{
			byte iResult_58 = 0;
			packetBuff.Read(ref iResult_58);
			CB_GuildCreate(iResult_58);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildSearch:
		{
			// Rank and total size come before the guild group, and a uint apply id follows it.
			uint iRank_59 = 0u;
			packetBuff.Read(ref iRank_59);
			uint iTotalSize_59 = 0u;
			packetBuff.Read(ref iTotalSize_59);
			NetGroup guildGrp_59 = new NetGroup();
			packetBuff.Read<NetGroup>(ref guildGrp_59);
			uint iCurApplyUID_59 = 0u;
			packetBuff.Read(ref iCurApplyUID_59);
			CB_GuildSearch(iRank_59, iTotalSize_59, guildGrp_59, iCurApplyUID_59);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildApply:
		{
			byte iResult_60 = 0;
			packetBuff.Read(ref iResult_60);
			CB_GuildApply(iResult_60);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildHistory:
		{
			// The last message number precedes the history group.
			uint iLastMsgNo_61 = 0u;
			packetBuff.Read(ref iLastMsgNo_61);
			NetGroup histGrp_61 = new NetGroup();
			packetBuff.Read<NetGroup>(ref histGrp_61);
			CB_GuildHistory(iLastMsgNo_61, histGrp_61);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildMemberFunction:
		{
			// Echoes the target id and action alongside the result byte, in the same order that
			// GuildMemberFunction sent the first two.
			uint iTargetID_62 = 0u;
			packetBuff.Read(ref iTargetID_62);
			byte iAction_62 = 0;
			packetBuff.Read(ref iAction_62);
			byte iResult_62 = 0;
			packetBuff.Read(ref iResult_62);
			CB_GuildMemberFunction(iTargetID_62, iAction_62, iResult_62);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildEditInfoMsg:
		{
			byte iResult_63 = 0;
			packetBuff.Read(ref iResult_63);
			CB_GuildEditInfoMsg(iResult_63);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildEditPost:
		{
			byte iResult_64 = 0;
			packetBuff.Read(ref iResult_64);
			CB_GuildEditPost(iResult_64);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildSendChatMsg:
		{
			// A type byte is followed by three parallel lists of times, names and messages. Index
			// i in each list describes the same entry only if the sender keeps them aligned.
			byte iType_65 = 0;
			packetBuff.Read(ref iType_65);
			List<uint> timeVec_65 = new List<uint>();
			packetBuff.Read(ref timeVec_65);
			List<string> nameVec_65 = new List<string>();
			packetBuff.Read(ref nameVec_65);
			List<string> msgVec_65 = new List<string>();
			packetBuff.Read(ref msgVec_65);
			CB_GuildSendChatMsg(iType_65, timeVec_65, nameVec_65, msgVec_65);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildItemBuy:
		{
			// Reads a result byte, an item id, two parallel id lists and a trailing uint
			// cool-down.
			byte iResult_66 = 0;
			packetBuff.Read(ref iResult_66);
			uint iItemID_66 = 0u;
			packetBuff.Read(ref iItemID_66);
			List<uint> IDTypeList_66 = new List<uint>();
			packetBuff.Read(ref IDTypeList_66);
			List<uint> IDList_66 = new List<uint>();
			packetBuff.Read(ref IDList_66);
			uint coolDown_66 = 0u;
			packetBuff.Read(ref coolDown_66);
			CB_GuildItemBuy(iResult_66, iItemID_66, IDTypeList_66, IDList_66, coolDown_66);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildGetApplyList:
		{
			// The apply list arrives as a single NetGroup.
			NetGroup applyGrp_67 = new NetGroup();
			packetBuff.Read<NetGroup>(ref applyGrp_67);
			CB_GuildGetApplyList(applyGrp_67);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildActivateBuff:
		{
			// Buff activation, reroll and defence post replies each carry one result byte.
			byte iResult_68 = 0;
			packetBuff.Read(ref iResult_68);
			CB_GuildActivateBuff(iResult_68);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildRerollBuff:
		{
			byte iResult_69 = 0;
			packetBuff.Read(ref iResult_69);
			CB_GuildRerollBuff(iResult_69);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildChangeDefPost:
		{
			byte iResult_70 = 0;
			packetBuff.Read(ref iResult_70);
			CB_GuildChangeDefPost(iResult_70);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildGetBattleTargetList:
		{
			// The target guild list is one NetGroup.
			NetGroup pTargetGuildList_71 = new NetGroup();
			packetBuff.Read<NetGroup>(ref pTargetGuildList_71);
			CB_GuildGetBattleTargetList(pTargetGuildList_71);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildDeclareBattle:
		{
			byte iResult_72 = 0;
			packetBuff.Read(ref iResult_72);
			CB_GuildDeclareBattle(iResult_72);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildBattleAttack:
		{
			// Returns a result byte and then a uint amount.
			byte iResult_73 = 0;
			packetBuff.Read(ref iResult_73);
			uint iResGet_73 = 0u;
			packetBuff.Read(ref iResGet_73);
			CB_GuildBattleAttack(iResult_73, iResGet_73);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GuildGetBattleHistory:
		{
			// The battle history is one NetGroup.
			NetGroup battleHistoryGrp_74 = new NetGroup();
			packetBuff.Read<NetGroup>(ref battleHistoryGrp_74);
			CB_GuildGetBattleHistory(battleHistoryGrp_74);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_GetHelper:
		{
			// Three parallel helper lists (ids, names, character ids) are followed by one uint
			// skill id that applies to the whole reply.
			List<uint> helperIDVec_75 = new List<uint>();
			packetBuff.Read(ref helperIDVec_75);
			List<string> helperNameVec_75 = new List<string>();
			packetBuff.Read(ref helperNameVec_75);
			List<uint> helperCharacterIDVec_75 = new List<uint>();
			packetBuff.Read(ref helperCharacterIDVec_75);
			uint iGeneralSkillID_75 = 0u;
			packetBuff.Read(ref iGeneralSkillID_75);
			CB_GetHelper(helperIDVec_75, helperNameVec_75, helperCharacterIDVec_75, iGeneralSkillID_75);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_SetEnableDefendTeam:
		{
			// Defend-team and challenge-quest replies each forward one byte.
			byte iResult_76 = 0;
			packetBuff.Read(ref iResult_76);
			CB_SetEnableDefendTeam(iResult_76);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_DoChallengeQuest:
		{
			byte result_77 = 0;
			packetBuff.Read(ref result_77);
			CB_DoChallengeQuest(result_77);
		}
		break;
		case RPC_Player_Enum.RPC_Player_CB_ChallengeQuestRewards:
		{
			// A byte reward type is followed by two uints, id then count.
			byte iRewardType_78 = 0;
			packetBuff.Read(ref iRewardType_78);
			uint iRewardID_78 = 0u;
			packetBuff.Read(ref iRewardID_78);
			uint iRewardCount_78 = 0u;
			packetBuff.Read(ref iRewardCount_78);
			CB_ChallengeQuestRewards(iRewardType_78, iRewardID_78, iRewardCount_78);
		}
		break;
		// Unknown ids leave packetBuff unread; whatever reads the stream next starts at the same
		// position.
		default:
		{
		}
		break;
		}
	}
	
	/// <summary>
	/// Reads nothing in this class, so an UP_STATE packet consumes only what ReadMask reads unless
	/// a subclass overrides this method.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
	}
	
	/// <summary>
	/// Subclass hook for the IAP reply. Process passes it the one uint it read.
	/// </summary>
	public abstract void CB_IAPResult(uint ItemID);
	
	/// <summary>
	/// Sends the group id. Every request method follows the same sequence: create a buffer, write
	/// the header id, write m_netId, write the arguments in order, write the size, then send.
	/// </summary>
	public void GetCardListReward(uint iGroupID)
	{
		// A new buffer is obtained for each request, so calls do not share packet state.
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		// The header id selects the remote handler and must match what the receiving side expects
		// for this request.
		packetBuff.WritePackHeader(39456);
		// m_netId comes right after the header so the receiver can route the call to this
		// particular object before it reads any arguments.
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iGroupID);
		// The size is written only after all the arguments, so it can account for the full
		// payload. Writing arguments after this call would leave the recorded size out of date.
		packetBuff.WritePackSize();
		// The finished buffer is handed to the shared socket on Main.gGlobal; each request method
		// ends with this same call.
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Receives the three event lists in the order Process read them.
	/// </summary>
	public abstract void CB_SynEventTime(List<ushort> eventTypeVec, List<uint> startTimeVec, List<uint> endTimeVec);
	
	public abstract void CB_DailyReward(ushort iRewardID, uint iRewardPartnerID, uint iRewardItemID);
	
	/// <summary>
	/// Receives an object whose concrete type was chosen by the class id read just before it.
	/// </summary>
	public abstract void CB_SynAccount(NetObject account);
	
	/// <summary>
	/// Partner, item and stack item handlers each receive a fresh group plus a notify flag.
	/// </summary>
	public abstract void CB_SynPartnerGrp(NetGroup partnerGrp, bool bNotify);
	
	public abstract void CB_SynItemGrp(NetGroup itemGrp, bool bNotify);
	
	/// <summary>
	/// Receives the mail group and the bInit flag read after it.
	/// </summary>
	public abstract void CB_SynMailGrp(NetGroup mailGrp, bool bInit);
	
	public abstract void CB_SynFriendGrp(NetGroup friendGrp);
	
	public abstract void CB_SynQuestHisGrp(NetGroup questHisGrp);
	
	public abstract void CB_SynStackItemGrp(NetGroup StackItemGrp, bool bNotify);
	
	public abstract void CB_SynChapterGrp(NetGroup chapterGrp);
	
	public abstract void CB_SynCardListRewardGrp(NetGroup rewardGrp);
	
	public abstract void CB_SynTeamFormationGrp(NetGroup teamGrp);
	
	/// <summary>
	/// Receives two ushorts, the action type first and the error key second.
	/// </summary>
	public abstract void CB_ActionError(ushort iActionType, ushort iErrorKey);
	
	public abstract void CB_GetCardListReward(uint iGroupID, uint iRewardCount, uint iItemType, uint iItemID, uint iItemCount);
	
	public abstract void CB_DoQuest(byte result);
	
	public abstract void CB_PKList(NetGroup accountGrp);
	
	/// <summary>
	/// Receives all nine battle fields, with the nested object in fifth position, exactly where it
	/// sits on the wire.
	/// </summary>
	public abstract void CB_BattleResult(NetGroup battleUnitData, NetGroup battleTurnData, byte iBattleType, string targetNickName, NetObject battleResult, uint iBGID, string guildName, uint iHelperUID, uint iHelperCharacterID);
	
	public abstract void CB_PreFightResult(NetObject RTPPreFightResult);
	
	public abstract void CB_DoFight(byte resultCode);
	
	public abstract void CB_ChangeName(byte result);
	
	public abstract void CB_SelectCharacter(List<uint> charSelects);
	
	public abstract void CB_GetStartCharacter(byte success);
	
	public abstract void CB_Rewards(uint exp, uint boundsExp, uint money, uint boundsMoney, uint partner_id, uint item_id, byte rewardType);
	
	public abstract void CB_ChapterRewards(uint chapterID, uint partner_id, uint item_id);
	
	/// <summary>
	/// Receives two separately created objects, then the exp list and the success flag.
	/// </summary>
	public abstract void CB_UpgradeCardResult(NetObject orgInfo, NetObject lastInfo, List<uint> nextExpList, bool bGreatSuccess);
	
	public abstract void CB_AwakeCard(NetObject orgInfo, NetObject lastInfo);
	
	public abstract void CB_SellCardResult(uint iMoneyEarn);
	
	public abstract void CB_SynCardDeleteGrp(List<uint> partnerGrp, List<uint> itemGrp);
	
	public abstract void CB_RequestChargeShopList(NetGroup chargeShopData);
	
	public abstract void CB_BuyItemsInChangeShop(uint CharpshopID, List<uint> IDTypeList, List<uint> IDList);
	
	/// <summary>
	/// Sends one uint quest id after the net id.
	/// </summary>
	public void DoQuest(uint Quest_id)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39407);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(Quest_id);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends only the net id, with no arguments.
	/// </summary>
	public void PKListRequest()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(38360);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends two uints, the account id and then the target item id.
	/// </summary>
	public void DoFight(uint acct_id, uint iTargetItemID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35798);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(acct_id);
		packetBuff.Write(iTargetItemID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends an account id uint followed by a battle type byte; the byte overload of Write keeps it
	/// one byte wide.
	/// </summary>
	public void PreFightGetResult(uint acct_id, byte battleType)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37397);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(acct_id);
		packetBuff.Write(battleType);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Friend and guild member fights send the same single account id under different header ids.
	/// </summary>
	public void DoFriendFight(uint acct_id)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35533);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(acct_id);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public void DoGuildMemberFight(uint acct_id)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39485);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(acct_id);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the name string before the uint, so a receiver must read the string first.
	/// </summary>
	public void ChangeName(string name, uint iInviteFullNameUID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35602);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(name);
		packetBuff.Write(iInviteFullNameUID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one character id.
	/// </summary>
	public void GetStartCharacter(uint char_id)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36528);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(char_id);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the team number as a byte, then the formation id.
	/// </summary>
	public void ChangeFormation(byte iTeamNo, uint iFormationID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35028);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iTeamNo);
		packetBuff.Write(iFormationID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the team byte followed by four uint lists in a fixed order: partners, weapons, armor,
	/// special. The receiver tells the slots apart only by their position, and nothing here checks
	/// the lists' lengths.
	/// </summary>
	public void ChangePosition(byte iTeamNo, List<uint> partnerUIDVec, List<uint> weaponUIDVec, List<uint> armorUIDVec, List<uint> specialUIDVec)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37344);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iTeamNo);
		packetBuff.Write(partnerUIDVec);
		packetBuff.Write(weaponUIDVec);
		packetBuff.Write(armorUIDVec);
		packetBuff.Write(specialUIDVec);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the target uid, a card type byte and the list of cards to use.
	/// </summary>
	public void UpgradeCard(uint uid, byte cardType, List<uint> cardLists)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36165);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(uid);
		packetBuff.Write(cardType);
		packetBuff.Write(cardLists);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends only the card uid.
	/// </summary>
	public void AwakeCard(uint uid)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36403);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(uid);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends two lists, partner cards first and item cards second, mirroring the two lists in the
	/// card delete case.
	/// </summary>
	public void SellCard(List<uint> partnerCardLists, List<uint> itemCardLists)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35520);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(partnerCardLists);
		packetBuff.Write(itemCardLists);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends no arguments beyond the net id.
	/// </summary>
	public void RequestChargeShopList()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36333);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one item id; the reply case decodes a shop id and two lists.
	/// </summary>
	public void BuyItemsInChangeShop(uint itemID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37613);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(itemID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one item id after the net id.
	/// </summary>
	public void UseItem(uint itemID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(38758);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(itemID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the product id; CB_MixProduct below receives a result type and a result id.
	/// </summary>
	public void MixProduct(uint productID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39549);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(productID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Receives the two uints read by the MixProduct case.
	/// </summary>
	public abstract void CB_MixProduct(uint resultType, uint resultID);
	
	/// <summary>
	/// Sends one item id.
	/// </summary>
	public void GetStackItemPlayerList(uint itemID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36484);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(itemID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Writes the receiver id, three strings and three lists. itemUID holds uints while itemType
	/// and quantity hold ushorts, so their element widths differ on the wire. Callers keep the
	/// three lists aligned by index.
	/// </summary>
	public void SendMail(uint receiverId, string receiverName, string title, string content, List<uint> itemUID, List<ushort> itemType, List<ushort> quantity)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36729);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(receiverId);
		packetBuff.Write(receiverName);
		packetBuff.Write(title);
		packetBuff.Write(content);
		packetBuff.Write(itemUID);
		packetBuff.Write(itemType);
		packetBuff.Write(quantity);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Receives the group and then the item id, in that order.
	/// </summary>
	public abstract void CB_StackItemPKList(NetGroup accountGrp, uint itemID);
	
	public abstract void CB_StackItemGet(uint itemID);
	
	/// <summary>
	/// Receives the ushort send result.
	/// </summary>
	public abstract void CB_MailSent(ushort sendResult);
	
	/// <summary>
	/// Receives the id list and the success flag.
	/// </summary>
	public abstract void CB_DeleteMail(List<uint> mailIDs, bool success);
	
	/// <summary>
	/// Receives the mail id, the flag and the three parallel lists.
	/// </summary>
	public abstract void CB_GetMailAttachment(uint mailId, bool success, List<uint> idTypeList, List<uint> idList, List<uint> stackList);
	
	/// <summary>
	/// Read and delete send the same list-of-ids payload under different header ids.
	/// </summary>
	public void ReadMail(List<uint> mailIDs)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37003);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(mailIDs);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public void DeleteMail(List<uint> mailIDs)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36115);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(mailIDs);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one mail id.
	/// </summary>
	public void GetMailAttachment(uint mailId)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37679);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(mailId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends a name string and no other argument.
	/// </summary>
	public void SearchPlayerByName(string target_name)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39307);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(target_name);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends a single byte range value.
	/// </summary>
	public void SearchOnlinePlayerByLevelRange(byte range)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35276);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(range);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the target id before the target name.
	/// </summary>
	public void SendFriendRequest(uint target_id, string target_name)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37906);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(target_id);
		packetBuff.Write(target_name);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Accept and delete each send a single target id.
	/// </summary>
	public void AcceptFriendRequest(uint target_id)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39450);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(target_id);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public void DeleteFriend(uint target_id)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37795);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(target_id);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public abstract void CB_SearchOnlinePlayerByLevelRange(NetGroup onlinePlayerList);
	
	public abstract void CB_SendFriendRequest(byte result);
	
	public abstract void CB_AcceptFriendRequest(byte result);
	
	/// <summary>
	/// Receives the flag first and the target id second, in the order they were read.
	/// </summary>
	public abstract void CB_DeleteFriend(bool bNotify, uint target_id);
	
	/// <summary>
	/// Receives the eight PK result fields in wire order.
	/// </summary>
	public abstract void CB_PKBattleResult(byte iBattleType, bool bIsWin, uint iMoneyChange, string strEnemyName, uint iRewardItemID, uint renown, uint exp, bool canFightAgain);
	
	public abstract void CB_CollectionList(List<uint> collectionID, List<ushort> collectionType);
	
	/// <summary>
	/// Sends one uint time value; the reply carries it back together with a second time value.
	/// </summary>
	public void PingCheck(uint iTime)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37014);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iTime);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Takes an int, so the int overload of Write is used, while CB_ShareReward receives the id as
	/// a ushort.
	/// </summary>
	public void GetShareReward(int rewardID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37538);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(rewardID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the step value, which the reply echoes back as a uint.
	/// </summary>
	public void PerformNewbieAction(uint iStep)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35926);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iStep);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public abstract void CB_PingCheck(uint iTime, uint iServerTime);
	
	public abstract void CB_ShareReward(ushort iRewardID, uint iRewardPartnerID, uint iRewardItemID);
	
	public abstract void CB_PerformNewbieAction(uint iStep);
	
	/// <summary>
	/// Sends a type byte and a uint ranking.
	/// </summary>
	public void GetRankingList(byte iType, uint iRanking)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37649);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iType);
		packetBuff.Write(iRanking);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends only the net id.
	/// </summary>
	public void GetReviewReward()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36625);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Receives the type byte, four uints and the ranking group, in read order.
	/// </summary>
	public abstract void CB_GetRankingList(byte iType, uint iCurRanking, uint iLastUpdateTime, uint iRanking, uint iTotalSize, NetGroup rankGroup);
	
	public abstract void CB_GetReviewReward(bool bSuccess);
	
	/// <summary>
	/// Sends the chapter id and then a bool flag.
	/// </summary>
	public void ResetStoryChapter(uint iChapterID, bool bUseItem)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36166);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iChapterID);
		packetBuff.Write(bUseItem);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public abstract void CB_ResetStoryChapter(uint iChapterID, bool bSuccess);
	
	/// <summary>
	/// Sends no arguments beyond the net id.
	/// </summary>
	public void GetRandomEnemyList()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35661);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Detail and attack requests each send just the enemy uid.
	/// </summary>
	public void GetRandomEnemyDetail(uint iRandomEnemyUID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36709);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iRandomEnemyUID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public void DoAttackRandomEnemy(uint iRandomEnemyUID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(38713);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iRandomEnemyUID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends uid, card type and lock flag; the reply echoes the same three values after a result
	/// byte.
	/// </summary>
	public void SafeLockCard(uint uid, byte cardType, bool bLock)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39221);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(uid);
		packetBuff.Write(cardType);
		packetBuff.Write(bLock);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Receives the enemy group and the full-list flag.
	/// </summary>
	public abstract void CB_RandomEnemyList(NetGroup reGroup, bool bIsFullList);
	
	public abstract void CB_GetRandomEnemyDetail(uint iRandomEnemyUID, NetGroup reRecordGroup);
	
	public abstract void CB_DoAttackRandomEnemy(uint iRandomEnemyUID, byte iResult);
	
	/// <summary>
	/// Receives the result byte and the echoed uid, card type and lock flag.
	/// </summary>
	public abstract void CB_SafeLockCard(byte iResult, uint uid, byte cardType, bool bLock);
	
	/// <summary>
	/// Sends no arguments.
	/// </summary>
	public void RefreshGMoney()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39988);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Called with no arguments; its case in Process reads no payload.
	/// </summary>
	public abstract void CB_RefreshGMoney();
	
	public abstract void CB_SynNoGuild();
	
	/// <summary>
	/// Receives an object whose class was chosen from the id prefix.
	/// </summary>
	public abstract void CB_SynGuild(NetObject pGuild);
	
	public abstract void CB_SynGuildMember(byte iType, NetGroup memberGrp);
	
	public abstract void CB_SynGuildItemList(List<uint> itemIDVec, List<uint> coolDownVec);
	
	/// <summary>
	/// Sends one quest id under a header separate from DoQuest.
	/// </summary>
	public void GuildDoQuest(uint Quest_id)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37063);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(Quest_id);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends a create type byte, then the guild name string.
	/// </summary>
	public void GuildCreate(byte iCreateType, string guildName)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36377);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iCreateType);
		packetBuff.Write(guildName);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends a uint ranking, then a name string.
	/// </summary>
	public void GuildSearch(uint iRanking, string guildName)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39711);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iRanking);
		packetBuff.Write(guildName);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the guild uid, then the message string.
	/// </summary>
	public void GuildApply(uint iGuildUID, string msg)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36598);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iGuildUID);
		packetBuff.Write(msg);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the last message number as a uint.
	/// </summary>
	public void GuildGetHistory(uint iLastMsgNo)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36851);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iLastMsgNo);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the target id and an action byte, which the reply echoes back.
	/// </summary>
	public void GuildMemberFunction(uint iTargetID, byte iAction)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39160);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iTargetID);
		packetBuff.Write(iAction);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends a type byte, then the info string.
	/// </summary>
	public void GuildEditInfoMsg(byte iType, string infoStr)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(38861);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iType);
		packetBuff.Write(infoStr);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the target id, then a post byte.
	/// </summary>
	public void GuildEditPost(uint iTargetID, byte iPost)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36258);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iTargetID);
		packetBuff.Write(iPost);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends only the message string; the reply returns parallel time, name and message lists.
	/// </summary>
	public void GuildSendChatMsg(string msg)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35409);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(msg);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one item id.
	/// </summary>
	public void GuildItemBuy(uint iItemID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37254);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iItemID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends no arguments.
	/// </summary>
	public void GuildGetApplyList()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39424);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends a single buff type byte.
	/// </summary>
	public void GuildActivateBuff(byte iBuffType)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36366);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iBuffType);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public void GuildRerollBuff()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36549);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends the target id, then a defence post byte.
	/// </summary>
	public void GuildChangeDefPost(uint iTargetID, byte iDefPost)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(38205);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iTargetID);
		packetBuff.Write(iDefPost);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends no arguments.
	/// </summary>
	public void GuildGetBattleTargetList()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35042);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one target guild uid.
	/// </summary>
	public void GuildDeclareBattle(uint iTargetGuildUID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37890);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iTargetGuildUID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one defence post byte.
	/// </summary>
	public void GuildBattleAttack(byte iDefPost)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39847);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iDefPost);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends no arguments.
	/// </summary>
	public void GuildGetBattleHistory()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(36112);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public abstract void CB_GuildDoQuest(byte result);
	
	public abstract void CB_GuildQuestRewards(uint guildExp, uint bonusGuildExp, uint partner_id, uint item_id, byte rewardType);
	
	public abstract void CB_GuildCreate(byte iResult);
	
	public abstract void CB_GuildSearch(uint iRank, uint iTotalSize, NetGroup guildGrp, uint iCurApplyUID);
	
	public abstract void CB_GuildApply(byte iResult);
	
	public abstract void CB_GuildHistory(uint iLastMsgNo, NetGroup histGrp);
	
	public abstract void CB_GuildMemberFunction(uint iTargetID, byte iAction, byte iResult);
	
	public abstract void CB_GuildEditInfoMsg(byte iResult);
	
	public abstract void CB_GuildEditPost(byte iResult);
	
	/// <summary>
	/// Receives the type byte and the three chat lists.
	/// </summary>
	public abstract void CB_GuildSendChatMsg(byte iType, List<uint> timeVec, List<string> nameVec, List<string> msgVec);
	
	/// <summary>
	/// Receives the result, the item id, two id lists and the cool-down, in read order.
	/// </summary>
	public abstract void CB_GuildItemBuy(byte iResult, uint iItemID, List<uint> IDTypeList, List<uint> IDList, uint coolDown);
	
	public abstract void CB_GuildGetApplyList(NetGroup applyGrp);
	
	public abstract void CB_GuildActivateBuff(byte iResult);
	
	public abstract void CB_GuildRerollBuff(byte iResult);
	
	public abstract void CB_GuildChangeDefPost(byte iResult);
	
	public abstract void CB_GuildGetBattleTargetList(NetGroup pTargetGuildList);
	
	public abstract void CB_GuildDeclareBattle(byte iResult);
	
	public abstract void CB_GuildBattleAttack(byte iResult, uint iResGet);
	
	public abstract void CB_GuildGetBattleHistory(NetGroup battleHistoryGrp);
	
	/// <summary>
	/// Sends only the net id; CB_GetHelper receives parallel helper lists.
	/// </summary>
	public void GetHelper()
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(37745);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Receives three helper lists and the trailing skill id.
	/// </summary>
	public abstract void CB_GetHelper(List<uint> helperIDVec, List<string> helperNameVec, List<uint> helperCharacterIDVec, uint iGeneralSkillID);
	
	/// <summary>
	/// Sends the enemy uid and then the helper uid, under a header separate from
	/// DoAttackRandomEnemy.
	/// </summary>
	public void DoAttackRandomEnemyWithHelp(uint iRandomEnemyUID, uint iHelperUID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35060);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(iRandomEnemyUID);
		packetBuff.Write(iHelperUID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one bool flag.
	/// </summary>
	public void SetEnableDefendTeam(bool bEnable)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(35519);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(bEnable);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	/// <summary>
	/// Sends one challenge id.
	/// </summary>
	public void DoChallengeQuest(uint challengeID)
	{
		PacketBuff packetBuff = PacketBuff.CreateInstance();
		packetBuff.WritePackHeader(39885);
		packetBuff.Write<RPCNetID>(m_netId);
		packetBuff.Write(challengeID);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}
	
	public abstract void CB_SetEnableDefendTeam(byte iResult);
	
	public abstract void CB_DoChallengeQuest(byte result);
	
	/// <summary>
	/// Receives the reward type byte, then the id and the count.
	/// </summary>
	public abstract void CB_ChallengeQuestRewards(byte iRewardType, uint iRewardID, uint iRewardCount);
}
