/// <summary>
/// One battle buff (RTPBuffData); buff_Effect_H names the effect prefab.
/// </summary>
public class RTPBuffCSV
{
	public int buff_id;
	public string buff_Effect_H;
}
