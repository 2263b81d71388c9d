// The game server stand-in, main menu: the day's login reward, food and command points coming back while
// the player is online, and the event banner (a blank image) on the HTTP port.
using System;
using System.Threading;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		// The event banner's path on the HTTP port, and the blank 1x1 PNG served there.
		const string BANNER_PATH = "/banner.png";
		static readonly byte[] s_BlankImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");

		// The day's first login (UTC days): the account's login reward goes to its cards or items, the login
		// bonus is counted (days in a row, days in all), then CB_DailyReward shows it. Later logins that day
		// get none.
		void GiveDailyReward(Connection c, uint now)
		{
			Account a = c.account;
			uint today = now / 86400, last = a.lastLoginBonusTime / 86400;
			if (a.dailyReward.rewardId == 0 || last == today)
				return;
			a.loginBonusCount = (ushort)(last + 1 == today ? a.loginBonusCount + 1 : 1);
			a.loginBonusCountAcc++;
			a.lastLoginBonusTime = now;
			bool partner = a.dailyReward.partnerId > 0;
			GiveCards(c, partner, partner ? a.dailyReward.partnerId : a.dailyReward.itemId, 1);
			c.Send(PacketWriter.SynAccount(a, now));
			c.Send(PacketWriter.DailyReward(a));
		}

		// Four times a second: a player online whose food or command point came back gets the account sync.
		void RecoveryLoop()
		{
			while (true)
			{
				Thread.Sleep(250);
				lock (m_Store)
				{
					uint now = AccountStore.Now();
					foreach (Connection c in Connections())
					{
						Account a = c.account;
						if (a == null)
							continue;
						uint food = a.food, command = a.command;
						a.Recover(now);
						if (a.food != food || a.command != command)
							c.Send(PacketWriter.SynAccount(a, now));
					}
				}
			}
		}
	}
}
