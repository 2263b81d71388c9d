/// <summary>
/// One enemy character (RTPEnemyCharData).
/// </summary>
public class RTPEnemyCharCSV
{
	public uint enemy_id;
	public string enemy_Name;
	public string enemy_Pic;
	public int enemy_Arms;
}
