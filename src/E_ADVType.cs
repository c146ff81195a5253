/// <summary>
/// The ad networks, as the free-gold buttons' indexes (same order as E_FreeGoldItemType).
/// </summary>
public enum E_ADVType
{
    GoogleADMob,
    ADColony,
    Vungle
}
