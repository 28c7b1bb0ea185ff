/// <summary>
/// Photon utility status: None, Prepare, Wait or Stay; None is the default.
/// </summary>
public enum PhotonUtilsStatus
{
    None,
    Prepare,
    Wait,
    Stay
}
