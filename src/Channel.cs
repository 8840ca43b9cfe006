/// <summary>Canal DMX d'un projecteur.</summary>
[System.Serializable]
public class Channel
{
	public lpChannelType type;
}
