/// <summary>
/// The concrete RTPMail type; it adds nothing to RTPMail_Client.
/// </summary>
public class RTPMail : RTPMail_Client
{
}
