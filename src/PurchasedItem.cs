/// <summary>
/// Purchasable item; GlobalVars.StartStageItem holds three slots, each starting as None.
/// </summary>
public enum PurchasedItem
{
    None,
    Item_OpenRiddle,
}
