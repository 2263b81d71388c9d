/// <summary>
/// The concrete BattleTurn type, adding nothing to BattleTurn_Client.
/// </summary>
public class BattleTurn : BattleTurn_Client
{
}
