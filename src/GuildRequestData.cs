/*
 * Enums for a stronghold's side and the kind of a guild record.
 */
using Dradenia.Network;

public enum kStrongholdType
{
    Attack,
    Defend,
}

public enum kGuildRecordType
{
    Apply,
    War,
}
