/// <summary>
/// One random enemy (RTPRandomEnemyData).
/// </summary>
public class RTPRandomEnemyCSV
{
	public uint random_enemy_id;
	public string random_enemy_name;
	public uint random_enemy_main_char_id;
	public uint random_enemy_total_time;
}
