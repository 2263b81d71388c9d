// The game server stand-in for the team editor: ChangePosition and ChangeFormation keep what they send in
// the account's team (made when the account has none of that number) and answer with the team sync; cards
// used up or lost leave the teams.
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		// The team number, then its partners, weapons, armours and specials, one entry a seat.
		void OnChangePosition(Connection c, PacketBuff pb)
		{
			byte teamNo = 0;
			List<uint>[] lists = { new List<uint>(), new List<uint>(), new List<uint>(), new List<uint>() };
			pb.Read(ref teamNo);
			for (int k = 0; k < lists.Length; ++k)
				pb.Read(ref lists[k]);
			Account.Team team = Team(c.account, teamNo);
			team.slots.Clear();
			for (int i = 0; i < lists[0].Count && i < Common.TEAM_POSITION_MAX; ++i)
				team.slots.Add(new Account.Slot { partner = lists[0][i], weapon = At(lists[1], i), armor = At(lists[2], i), special = At(lists[3], i) });
			c.Send(PacketWriter.SynTeamFormationGrp(c.account, c.account.teams));
		}

		void OnChangeFormation(Connection c, PacketBuff pb)
		{
			byte teamNo = 0;
			uint formationId = 0;
			pb.Read(ref teamNo);
			pb.Read(ref formationId);
			Team(c.account, teamNo).formationId = formationId;
			c.Send(PacketWriter.SynTeamFormationGrp(c.account, c.account.teams));
		}

		Account.Team Team(Account a, byte teamNo)
		{
			Account.Team team = a.teams.Find(t => t.teamNo == teamNo);
			if (team == null)
			{
				team = new Account.Team { teamNo = teamNo, netId = m_Store.NewNetId() };
				a.teams.Add(team);
			}
			return team;
		}

		// The cards leave the account's team slots; whether any slot held one.
		static bool LeaveTeams(Account a, List<uint> uids)
		{
			bool teamChanged = false;
			foreach (Account.Team t in a.teams)
				foreach (Account.Slot s in t.slots)
				{
					if (uids.Contains(s.partner)) { s.partner = 0; teamChanged = true; }
					if (uids.Contains(s.weapon)) { s.weapon = 0; teamChanged = true; }
					if (uids.Contains(s.armor)) { s.armor = 0; teamChanged = true; }
					if (uids.Contains(s.special)) { s.special = 0; teamChanged = true; }
				}
			return teamChanged;
		}

		static uint At(List<uint> list, int i)
		{
			return i < list.Count ? list[i] : 0;
		}
	}
}
