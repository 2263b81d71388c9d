/// <summary>
/// The concrete BattleUnit type, adding nothing to BattleUnit_Client.
/// </summary>
public class BattleUnit : BattleUnit_Client
{
}
