/// <summary>
/// Callback that takes the foreman whose idle gold animation plays.
/// </summary>
public delegate void MantoIdleGoldAniDelegate(ForemanData foremanData);
