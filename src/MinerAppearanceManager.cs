/// <summary>
/// A callback type that receives one ForemanData, for miner appearance updates.
/// </summary>
public delegate void MinerAppearanceDelegate(ForemanData foremanData);
