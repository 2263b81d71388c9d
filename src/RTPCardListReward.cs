/// <summary>
/// The concrete RTPCardListReward type; it adds nothing to RTPCardListReward_Client.
/// </summary>
public class RTPCardListReward : RTPCardListReward_Client
{
}
