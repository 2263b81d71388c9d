/// <summary>
/// The concrete BattleResult type; every member comes from BattleResult_Client and nothing is
/// added.
/// </summary>
public class BattleResult : BattleResult_Client
{
}
