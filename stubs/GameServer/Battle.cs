// The game server stand-in: a battle computed from the two sides' cards, as CB_BattleResult sends it.
// Units are the own cards (board cells 0-8) then the enemies (9-17); the first of each side leads. The
// leaders open with a duel, then every living unit in list order hits the first living foe, once a turn.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
	public class Battle
	{
		public const int MAX_TURNS = 40;
		const int SP_ATTACK = 10, SP_HIT = 5, SP_MAX = 100;
		const uint ANGER_BUFF = 11;
		static readonly byte[] LeftCells = { 7, 6, 8, 4, 3 };
		static readonly byte[] RightCells = { 16, 15, 17, 13, 12 };

		// One side's card: a partner (own side) or an enemy-table id, with its strength and army.
		public class Fighter
		{
			public uint id;
			public uint str;
			public uint arms;
		}

		public class Unit
		{
			public uint id;
			public byte pos;
			public byte status;
			public uint maxHp;
			public int hp;
			public int sp;
			public uint str;
			public bool left;
		}

		public class Turn
		{
			public int step, turn, attacker, attackerSkill, attackerSPChange, defenser, armsChange, defenserSPChange;
			public uint duelLeft, duelRight, attackerBuffAdd;
			public bool leftWin;
		}

		public List<Unit> units = new List<Unit>();
		public List<Turn> turns = new List<Turn>();
		public bool win;
		public uint ownLose, enemyLose;
		public ushort remainTurn, rank;

		// skillOf gives an own card's opening skill and its type (0 = first-round skill), or 0.
		public static Battle Fight(List<Fighter> own, List<Fighter> enemies, Func<uint, (uint skill, uint type)> skillOf)
		{
			Battle b = new Battle();
			b.Place(own, LeftCells, true);
			b.Place(enemies, RightCells, false);
			int leftLead = 0, rightLead = own.Count;
			int step = 0, turn = 0;
			if (own.Count > 0 && enemies.Count > 0)
			{
				bool leftWin = b.units[leftLead].str >= b.units[rightLead].str;
				Turn duel = b.Hit(step++, MAX_TURNS, leftWin ? leftLead : rightLead, leftWin ? rightLead : leftLead, 0);
				duel.duelLeft = b.units[leftLead].id;
				duel.duelRight = b.units[rightLead].id;
				duel.leftWin = leftWin;
			}
			while (turn < MAX_TURNS && b.Alive(true) && b.Alive(false))
			{
				++turn;
				for (int i = 0; i < b.units.Count; ++i)
				{
					Unit u = b.units[i];
					int target = b.units.FindIndex(t => t.left != u.left && t.hp > 0);
					if (u.hp <= 0 || target < 0)
						continue;
					(uint skill, uint type) s = turn == 1 && u.left ? skillOf(u.id) : (0u, 0u);
					Turn t = b.Hit(step++, MAX_TURNS - turn + 1, i, target, s.skill);
					if (s.skill != 0 && s.type == 0)
						t.attackerBuffAdd = ANGER_BUFF;
				}
			}
			b.win = !b.Alive(false);
			b.remainTurn = (ushort)(MAX_TURNS - turn);
			foreach (Unit u in b.units)
			{
				if (u.left)
					b.ownLose += u.maxHp - (uint)u.hp;
				else
					b.enemyLose += u.maxHp - (uint)u.hp;
				if (u.left && u.hp > 0 && b.win)
					++b.rank;
			}
			return b;
		}

		// The cards of the player's attack team (Common.TEAM_ATTACK, else the first team), leader first;
		// with defend, those of its defence team (Common.TEAM_DEFEND) when it enabled one it has.
		public static List<Fighter> TeamFighters(Account a, bool defend = false)
		{
			List<Fighter> own = new List<Fighter>();
			Account.Team team = (defend && a.enableDefendTeam != 0 ? a.teams.Find(t => t.teamNo == Common.TEAM_DEFEND) : null)
				?? a.teams.Find(t => t.teamNo == Common.TEAM_ATTACK) ?? (a.teams.Count > 0 ? a.teams[0] : null);
			foreach (Account.Slot slot in team != null ? team.slots : new List<Account.Slot>())
			{
				Account.Partner p = a.partners.Find(x => x.uid == slot.partner);
				if (p != null)
					own.Add(new Fighter { id = p.partnerId, str = p.str, arms = p.arms });
			}
			return own;
		}

		void Place(List<Fighter> side, byte[] cells, bool left)
		{
			for (int i = 0; i < side.Count && i < cells.Length; ++i)
			{
				uint hp = side[i].arms * 10;
				units.Add(new Unit { id = side[i].id, pos = cells[i], status = (byte)(i == 0 ? 1 : 0), maxHp = hp, hp = (int)hp, str = side[i].str, left = left });
			}
		}

		bool Alive(bool left)
		{
			return units.Exists(u => u.left == left && u.hp > 0);
		}

		// A skill hits half as hard again. Damage never takes a unit below 0.
		Turn Hit(int step, int turn, int attacker, int defenser, uint skill)
		{
			Unit a = units[attacker], d = units[defenser];
			int damage = Math.Min(d.hp, (int)(skill != 0 ? a.str * 3 / 2 : a.str));
			d.hp -= damage;
			Turn t = new Turn { step = step, turn = turn, attacker = attacker, attackerSkill = (int)skill, defenser = defenser, armsChange = -damage };
			t.attackerSPChange = Math.Min(SP_ATTACK, SP_MAX - a.sp);
			a.sp += t.attackerSPChange;
			t.defenserSPChange = Math.Min(SP_HIT, SP_MAX - d.sp);
			d.sp += t.defenserSPChange;
			turns.Add(t);
			return t;
		}
	}
}
