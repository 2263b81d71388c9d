/*
 * Reward payload that holds only an experience amount.
 */
using UnityEngine;
using Dradenia.Network;

public struct rewardData
{
    public int exp;
};
