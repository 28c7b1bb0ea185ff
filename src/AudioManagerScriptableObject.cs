/// <summary>
/// Audio enums with fixed integer values: the channel type, how sub-items are picked, and whether a
/// sub-item is a clip or an item.
/// </summary>
public enum AudioChannelType
{
    Default = 0,
    Music = 1,
    Ambience = 2
}

public enum AudioPickSubItemMode
{
    Disabled = 0,
    Random = 1,
    RandomNotSameTwice = 2,
    Sequence = 3,
    SequenceWithRandomStart = 4,
    AllSimultaneously = 5,
    TwoSimultaneously = 6,
    StartLoopSequenceWithFirst = 7,
    RandomNotSameTwiceOddsEvens = 8
}

public enum AudioSubItemType
{
    Clip = 0,
    Item = 1
}
