/*
 * Product line status and type enums, and two callback types for Manto animation events.
 */
using System.Collections.Generic;

public enum ProductLineStatus
{
    None = 0,
    Unlocking = 1,
    Unlocked = 2,
    Activate = 3
}

public enum ProductLineType
{
    Normal = 0,
    Foreman = 2,
    PVE = 5
}

/// <summary>
/// Hands over the Manto and product animation lists, the product lines shown, a limit-reached flag,
/// the storage type and an automatic flag.
/// </summary>
public delegate void MantoDataCollectEvent(List<MantoAnimationData> mantoAniDatas,List<ProductAnimationData> productAniDatas,List<ObjectKeyCount> showProductLines,bool reachLimit,string storageType,bool automatic);

public delegate void MantoIdleGoldAniDelegate(ForemanData foremanData);
