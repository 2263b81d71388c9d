/// <summary>
/// The attribute block of Player_Client; the player carries no attributes of its own.
/// </summary>
public abstract partial class Player_Client
{
	private struct _fields
	{
	}
}
