// The game server stand-in: friend requests (kept as friend-request mails to the target), accepting
// and deleting friends, a player's level and renown to its friends, taking a mail's attachment and
// sending a mail to another player.
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		// A friend request to the player of that nickname: 1 = no such player, 2 = already friends; a request
		// already waiting in the target's mail is answered as sent, with no second mail.
		void OnSendFriendRequest(Connection c, PacketBuff pb)
		{
			uint targetId = 0;
			string targetName = "";
			pb.Read(ref targetId);
			pb.Read(ref targetName);
			Account a = c.account;
			Account target = m_Store.FindByNickName(targetName);
			if (target == null)
			{
				c.Send(PacketWriter.SendFriendRequest(a, 1));
				return;
			}
			if (a.friends.Contains(target.loginName))
			{
				c.Send(PacketWriter.SendFriendRequest(a, 2));
				return;
			}
			if (!target.mails.Exists(m => m.mailType == (ushort)MailType.FRIEND_REQUEST && m.senderId == a.uid))
				Deliver(target, NewMail(a, MailType.FRIEND_REQUEST, "Friend request", a.nickName + " wants to be your friend."));
			c.Send(PacketWriter.SendFriendRequest(a, 0));
		}

		// Accepts the request mail of the player targetId: both become friends and the request goes.
		// 1 = no request from that player, 2 = already friends.
		void OnAcceptFriendRequest(Connection c, PacketBuff pb)
		{
			uint targetId = 0;
			pb.Read(ref targetId);
			Account a = c.account;
			Account sender = m_Store.accounts.Find(x => x.uid == targetId);
			List<Account.Mail> requests = a.mails.FindAll(m => m.mailType == (ushort)MailType.FRIEND_REQUEST && m.senderId == targetId);
			if (sender == null || requests.Count == 0)
			{
				c.Send(PacketWriter.AcceptFriendRequest(a, 1));
				return;
			}
			if (a.friends.Contains(sender.loginName))
			{
				c.Send(PacketWriter.AcceptFriendRequest(a, 2));
				return;
			}
			a.friends.Add(sender.loginName);
			sender.friends.Add(a.loginName);
			a.mails.RemoveAll(requests.Contains);
			c.Send(PacketWriter.DeleteMail(a, requests.ConvertAll(m => m.mailId), true));
			c.Send(PacketWriter.SynFriendGrp(a, new List<Account> { sender }));
			SendTo(sender, PacketWriter.SynFriendGrp(sender, new List<Account> { a }));
			c.Send(PacketWriter.AcceptFriendRequest(a, 0));
		}

		// Both lose each other; the other player hears of it without a pop-up. Target 0 = not a friend.
		void OnDeleteFriend(Connection c, PacketBuff pb)
		{
			uint targetId = 0;
			pb.Read(ref targetId);
			Account a = c.account;
			Account friend = m_Store.accounts.Find(x => x.uid == targetId);
			if (friend == null || !a.friends.Remove(friend.loginName))
			{
				c.Send(PacketWriter.DeleteFriend(a, true, 0));
				return;
			}
			friend.friends.Remove(a.loginName);
			c.Send(PacketWriter.DeleteFriend(a, true, friend.uid));
			SendTo(friend, PacketWriter.DeleteFriend(friend, false, a.uid));
		}

		// Credits a mail's attachment once, with the syncs of what it gives and the mail's update (taken);
		// refused when taken or empty.
		void OnGetMailAttachment(Connection c, PacketBuff pb)
		{
			uint mailId = 0;
			pb.Read(ref mailId);
			Account a = c.account;
			Account.Mail mail = a.mails.Find(m => m.mailId == mailId);
			List<uint> types = new List<uint>(), ids = new List<uint>(), counts = new List<uint>();
			if (mail == null || mail.attachmentReceived || mail.attachmentItems.Count == 0)
			{
				c.Send(PacketWriter.GetMailAttachment(a, mailId, false, types, ids, counts));
				return;
			}
			bool accountChanged = false;
			foreach (Account.Gift g in mail.attachmentItems)
			{
				if (g.type == 1 || g.type == 2)
					GiveCards(c, g.type == 2, g.id, g.count);
				else if (g.type == 4)
					a.money += g.count;
				else if (g.type == 7)
					a.gem += g.count;
				accountChanged |= g.type == 4 || g.type == 7;
				types.Add(g.type);
				ids.Add(g.id);
				counts.Add(g.count);
			}
			mail.attachmentReceived = true;
			c.Send(PacketWriter.MailInfo(mail));
			if (accountChanged)
				c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
			c.Send(PacketWriter.GetMailAttachment(a, mailId, true, types, ids, counts));
		}

		// A mail to the player of that nickname (the receiver id is not used), not to oneself; the client's
		// own attachments are not sent on.
		void OnSendMail(Connection c, PacketBuff pb)
		{
			uint receiverId = 0;
			string receiverName = "", title = "", content = "";
			pb.Read(ref receiverId);
			pb.Read(ref receiverName);
			pb.Read(ref title);
			pb.Read(ref content);
			Account receiver = m_Store.FindByNickName(receiverName);
			if (receiver == null || receiver == c.account)
			{
				c.Send(PacketWriter.MailSent(c.account, (ushort)(receiver == null ? CommonEnum.MailReplyEnum.MAIL_RECEIVER_NOT_VAILD : CommonEnum.MailReplyEnum.MAIL_SELF_SENT_ERROR)));
				return;
			}
			Deliver(receiver, NewMail(c.account, MailType.PLAYE_MESSAGE, title, content));
			c.Send(PacketWriter.MailSent(c.account, (ushort)CommonEnum.MailReplyEnum.MAIL_SEND_SUCCESS));
		}

		Account.Mail NewMail(Account sender, MailType type, string title, string content)
		{
			return new Account.Mail { mailId = m_Store.NewUid(), title = title, content = content, mailType = (ushort)type, senderId = sender.uid, senderName = sender.nickName, sendTime = AccountStore.Now(), netId = m_Store.NewNetId() };
		}

		// The player's level and renown to its friend object on each online friend's client.
		void SendFriendUpdate(Account a)
		{
			foreach (string friend in a.friends)
				SendTo(m_Store.Find(friend), PacketWriter.FriendUpdate(a));
		}

		// Keeps the mail and syncs it to the receiver at once when online.
		void Deliver(Account receiver, Account.Mail mail)
		{
			receiver.mails.Add(mail);
			SendTo(receiver, PacketWriter.SynMailGrp(receiver, new List<Account.Mail> { mail }, false));
		}
	}
}
