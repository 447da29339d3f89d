/// <summary>
/// Per-level numbers for one spell, which SpellData reads for prices, Magic requirements and info
/// text.
/// </summary>
public class SpellLevelValue
{
	public float m_Duration;

	public float m_Radius;

	public int m_RestoreValue;

	public int m_RequiredStatValue;

	public int m_Price;

	public string m_Info;
}
