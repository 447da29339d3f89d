/// <summary>
/// Holds one zone id and its video zone type, both set by the constructor.
/// </summary>
public class ADCVideoZone
{
	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType)
	{
		this.zoneId = newZoneId;
		this.zoneType = newVideoZoneType;
	}
	
	public ADCVideoZoneType zoneType;
	
	public string zoneId = string.Empty;
}
