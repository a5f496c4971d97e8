/// <summary>
/// Two kinds of sub-item, Clip and Item, with implicit values 0 and 1.
/// </summary>
public enum AudioSubItemType
{
	Clip,
	Item,
}
