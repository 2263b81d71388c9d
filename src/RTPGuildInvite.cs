/*
 * Declares RTPGuildInvite and adds no members to RTPGuildInvite_Client.
 */
using Dradenia.Network;

public class RTPGuildInvite : RTPGuildInvite_Client
{
}
