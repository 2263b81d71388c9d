/*
 * Declares RTPGuildHistory and adds no members to RTPGuildHistory_Client.
 */
using Dradenia.Network;

public class RTPGuildHistory : RTPGuildHistory_Client
{
}
