/// <summary>
/// Upgrade chance of one level (UpgradeData).
/// </summary>
public class UpgradeCSV
{
	public ushort m_LV;
	public ushort m_Chance;
}
