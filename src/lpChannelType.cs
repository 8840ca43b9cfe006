/// <summary>Types de canaux DMX.</summary>
public enum lpChannelType
{
	LP_CH_DIMMER
}
