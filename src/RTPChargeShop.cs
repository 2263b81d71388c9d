/*
 * Declares RTPChargeShop and adds no members to RTPChargeShop_Client.
 */
using Dradenia.Network;

public class RTPChargeShop : RTPChargeShop_Client
{
}
