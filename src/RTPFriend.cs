using Dradenia.Network;

public class RTPFriend : RTPFriend_Client
{
}
