/// <summary>
/// One item of the shop sheet. id names the item; iap_id is its store product (empty: nothing to
/// buy in the store) and product_0 the EnumProduct it grants. title, description,
/// shortDescription, conditionDescription and directBuy_Content are localization keys;
/// includeItemDescription lists "icon@key" entries split by '#'; condition lists the mission ids
/// an episode pack needs, split by ','; visible holds "SHOW" for an item on show.
/// </summary>
public class IAPData
{
	public string id = string.Empty;
	public string iap_id = string.Empty;
	public EnumIAPCategory category;
	public string product_0 = string.Empty;
	public string visible = string.Empty;
	public string title = string.Empty;
	public string description = string.Empty;
	public string shortDescription = string.Empty;
	public string conditionDescription = string.Empty;
	public string includeItemDescription = string.Empty;
	public string directBuy_Content = string.Empty;
	public string condition = string.Empty;
	public string completeCollectionID = string.Empty;
	public string storyId = string.Empty;
	public string image = string.Empty;
	public string avatarIcon = string.Empty;
	public string frameColor = string.Empty;
	public string url = string.Empty;
}
