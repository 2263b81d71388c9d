/*
 * Declares RTPGuildBattleRecord and adds no members to RTPGuildBattleRecord_Client.
 */
using Dradenia.Network;

public class RTPGuildBattleRecord : RTPGuildBattleRecord_Client
{
}
