/// <summary>
/// The connection lifecycle runs roughly in declaration order. DropConnect, ExitConnect and
/// Reconnect leave the connected states.
/// </summary>
public enum ChatConnectStatus
{
    // 结点
    Node,
    // 开始连接
    ConnectStart,
    // 已连接
    Connected,
    // 校验中
    Auth,
    // 已验证
    Authenticated,
    // 已加入频道
    JoinedChannel,
    // 断开
    DropConnect,
    // 退出连接
    ExitConnect,
    // 断线重连，重新连接
    Reconnect
}
