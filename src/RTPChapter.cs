/// <summary>
/// The concrete RTPChapter type; it adds nothing to RTPChapter_Client.
/// </summary>
public class RTPChapter : RTPChapter_Client
{
}
