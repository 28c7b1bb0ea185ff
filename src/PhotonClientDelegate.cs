/// <summary>
/// Receiver for messages delivered as an event code byte plus a byte array payload.
/// </summary>
public interface PhotonClientDelegate
{
    void receiveMessage(byte eventCode, byte[] eventData);
}
