// The game server stand-in: stands in for the server's new-player part: the nickname a registered
// account chooses, its start partner, and the tutorial step it keeps.
using Dradenia.Network;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		// The codes Player.CB_ChangeName tells apart.
		const byte NAME_TAKEN = 2, NAME_DONE = 3, NAME_TOO_LONG = 5, NAME_INVALID = 7;
		const int NICKNAME_MAX_LENGTH = 12;

		// A new nickname: refused when empty, too long or another player's; kept and synced otherwise.
		void OnChangeName(Connection c, PacketBuff pb)
		{
			string name = "";
			uint inviteFullNameUID = 0;
			pb.Read(ref name);
			pb.Read(ref inviteFullNameUID);
			Account a = c.account, other = m_Store.FindByNickName(name);
			byte result = string.IsNullOrWhiteSpace(name) ? NAME_INVALID : name.Length > NICKNAME_MAX_LENGTH ? NAME_TOO_LONG
				: other != null && other != a ? NAME_TAKEN : NAME_DONE;
			if (result == NAME_DONE)
			{
				a.nickName = name;
				a.nameToChoose = false;
				c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
			}
			c.Send(PacketWriter.ChangeName(a, result));
		}

		// A named new player's pick among the start characters joins it as the attack team's captain and
		// starts the tutorial after the name screen. Before the name is taken, nothing is given or answered:
		// the name pop-up stays up for another try.
		void OnGetStartCharacter(Connection c, PacketBuff pb)
		{
			uint charId = 0;
			pb.Read(ref charId);
			Account a = c.account;
			if (a.nameToChoose || a.partners.Count > 0 || !m_Store.startCharacters.Contains(charId))
				return;
			GiveCards(c, true, charId, 1);
			a.teams.Find(t => t.teamNo == Common.TEAM_ATTACK).slots.Add(new Account.Slot { partner = a.partners[0].uid });
			c.Send(PacketWriter.SynTeamFormationGrp(a, a.teams));
			a.tutorialStep = (int)TutorialState.To_Mission_Page;
			c.Send(PacketWriter.GetStartCharacter(a, 1));
		}

		// The step the player reached is kept (0: the tutorial is over) and answered.
		void OnPerformNewbieAction(Connection c, PacketBuff pb)
		{
			uint step = 0;
			pb.Read(ref step);
			c.account.tutorialStep = (int)step;
			c.Send(PacketWriter.PerformNewbieAction(c.account, step));
		}

		// At login: a player with no partner yet is offered the start characters; the others get the
		// tutorial step to resume at.
		void SendNewPlayerState(Connection c)
		{
			Account a = c.account;
			if (a.partners.Count == 0)
				c.Send(PacketWriter.SelectCharacter(a, m_Store.startCharacters));
			else
				c.Send(PacketWriter.PerformNewbieAction(a, (uint)a.tutorialStep));
		}
	}
}
