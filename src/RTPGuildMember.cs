/*
 * Declares RTPGuildMember and adds no members to RTPGuildMember_Client.
 */
using Dradenia.Network;

public class RTPGuildMember : RTPGuildMember_Client
{
}
