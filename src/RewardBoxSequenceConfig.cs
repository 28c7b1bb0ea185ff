/*
 * Defines a protobuf message for a reward box sequence. It holds a main id range (Start to End), a
 * looping id range (LoopStart to LoopEnd), a map from sequence id to reward lists, and rare-box
 * and rate settings. Serialization follows proto3 rules, skipping zero values and keeping
 * unrecognized fields so they are written back out. GetSequenceIdAndIndex walks the map with these
 * ranges, through the main range once and then cycling the loop range, to find the reward for a
 * position.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed partial class RewardBoxSequenceConfig : pb::IMessage<RewardBoxSequenceConfig> {
  private static readonly pb::MessageParser<RewardBoxSequenceConfig> _parser = new pb::MessageParser<RewardBoxSequenceConfig>(() => new RewardBoxSequenceConfig());
  /// <summary>
  /// Fields read from the wire that this message does not know, kept so they survive a read and
  /// write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RewardBoxSequenceConfig> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 4 in the OrderConfig file descriptor's message list.
    get { return global::OrderConfigReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RewardBoxSequenceConfig() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RewardBoxSequenceConfig(RewardBoxSequenceConfig other) : this() {
    start_ = other.start_;
    end_ = other.end_;
    loopStart_ = other.loopStart_;
    loopEnd_ = other.loopEnd_;
    list_ = other.list_.Clone();
    rareInterval_ = other.rareInterval_;
    pointRate_ = other.pointRate_;
    rewardRate_ = other.rewardRate_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RewardBoxSequenceConfig Clone() {
    return new RewardBoxSequenceConfig(this);
  }

  /// <summary>Field number for the "start" field.</summary>
  public const int StartFieldNumber = 1;
  private int start_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Start {
    get { return start_; }
    set {
      start_ = value;
    }
  }

  /// <summary>Field number for the "end" field.</summary>
  public const int EndFieldNumber = 2;
  private int end_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int End {
    get { return end_; }
    set {
      end_ = value;
    }
  }

  /// <summary>Field number for the "loopStart" field.</summary>
  public const int LoopStartFieldNumber = 3;
  private int loopStart_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int LoopStart {
    get { return loopStart_; }
    set {
      loopStart_ = value;
    }
  }

  /// <summary>Field number for the "loopEnd" field.</summary>
  public const int LoopEndFieldNumber = 4;
  private int loopEnd_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int LoopEnd {
    get { return loopEnd_; }
    set {
      loopEnd_ = value;
    }
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int ListFieldNumber = 5;
  /// <summary>
  /// Each map entry is field 5 (tag 42, length-delimited) holding key tag 8 and value tag 18, that
  /// is field 1 as a varint and field 2 as a nested message.
  /// </summary>
  private static readonly pbc::MapField<int, global::RewardBoxRewardSequenceConfig>.Codec _map_list_codec
      = new pbc::MapField<int, global::RewardBoxRewardSequenceConfig>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::RewardBoxRewardSequenceConfig.Parser), 42);
  private readonly pbc::MapField<int, global::RewardBoxRewardSequenceConfig> list_ = new pbc::MapField<int, global::RewardBoxRewardSequenceConfig>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::MapField<int, global::RewardBoxRewardSequenceConfig> List {
    get { return list_; }
  }

  /// <summary>Field number for the "rareInterval" field.</summary>
  public const int RareIntervalFieldNumber = 6;
  private int rareInterval_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RareInterval {
    get { return rareInterval_; }
    set {
      rareInterval_ = value;
    }
  }

  /// <summary>Field number for the "pointRate" field.</summary>
  public const int PointRateFieldNumber = 7;
  private float pointRate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float PointRate {
    get { return pointRate_; }
    set {
      pointRate_ = value;
    }
  }

  /// <summary>Field number for the "rewardRate" field.</summary>
  public const int RewardRateFieldNumber = 8;
  private int rewardRate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int RewardRate {
    get { return rewardRate_; }
    set {
      rewardRate_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as RewardBoxSequenceConfig);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RewardBoxSequenceConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Start != other.Start) return false;
    if (End != other.End) return false;
    if (LoopStart != other.LoopStart) return false;
    if (LoopEnd != other.LoopEnd) return false;
    if (!List.Equals(other.List)) return false;
    if (RareInterval != other.RareInterval) return false;
    // Compares the float's bits, so NaN equals an identical NaN and 0 differs from -0.
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(PointRate, other.PointRate)) return false;
    if (RewardRate != other.RewardRate) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Fields at their default of 0 add nothing to the hash.
    int hash = 1;
    if (Start != 0) hash ^= Start.GetHashCode();
    if (End != 0) hash ^= End.GetHashCode();
    if (LoopStart != 0) hash ^= LoopStart.GetHashCode();
    if (LoopEnd != 0) hash ^= LoopEnd.GetHashCode();
    hash ^= List.GetHashCode();
    if (RareInterval != 0) hash ^= RareInterval.GetHashCode();
    if (PointRate != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(PointRate);
    if (RewardRate != 0) hash ^= RewardRate.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // A tag is field number times 8 plus wire type, e.g. 8 is field 1 as a varint and 61 is field
    // 7 (7*8+5) as a fixed 32-bit float; zero fields are not written.
    if (Start != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Start);
    }
    if (End != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(End);
    }
    if (LoopStart != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(LoopStart);
    }
    if (LoopEnd != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(LoopEnd);
    }
    // Map entries go between fields 4 and 6, keeping output in field number order.
    list_.WriteTo(output, _map_list_codec);
    if (RareInterval != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(RareInterval);
    }
    if (PointRate != 0F) {
      output.WriteRawTag(61);
      output.WriteFloat(PointRate);
    }
    if (RewardRate != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(RewardRate);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Start != 0) {
      // One tag byte plus the varint length of the value; e.g. Start 300 takes 1 + 2 = 3 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Start);
    }
    if (End != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(End);
    }
    if (LoopStart != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LoopStart);
    }
    if (LoopEnd != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LoopEnd);
    }
    size += list_.CalculateSize(_map_list_codec);
    if (RareInterval != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RareInterval);
    }
    if (PointRate != 0F) {
      // A float is always a one-byte tag and four fixed bytes.
      size += 1 + 4;
    }
    if (RewardRate != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardRate);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RewardBoxSequenceConfig other) {
    // Null is ignored, and only nonzero scalars overwrite, so a zero in other cannot clear a value
    // here.
    if (other == null) {
      return;
    }
    if (other.Start != 0) {
      Start = other.Start;
    }
    if (other.End != 0) {
      End = other.End;
    }
    if (other.LoopStart != 0) {
      LoopStart = other.LoopStart;
    }
    if (other.LoopEnd != 0) {
      LoopEnd = other.LoopEnd;
    }
    // Entries of other are added to this map rather than replacing it.
    list_.Add(other.list_);
    if (other.RareInterval != 0) {
      RareInterval = other.RareInterval;
    }
    if (other.PointRate != 0F) {
      PointRate = other.PointRate;
    }
    if (other.RewardRate != 0) {
      RewardRate = other.RewardRate;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads until ReadTag returns 0 at the end of input; a scalar seen twice keeps the last value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags are stored rather than dropped, and WriteTo writes them back.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Start = input.ReadInt32();
          break;
        }
        case 16: {
          End = input.ReadInt32();
          break;
        }
        case 24: {
          LoopStart = input.ReadInt32();
          break;
        }
        case 32: {
          LoopEnd = input.ReadInt32();
          break;
        }
        case 42: {
          list_.AddEntriesFrom(input, _map_list_codec);
          break;
        }
        case 48: {
          RareInterval = input.ReadInt32();
          break;
        }
        case 61: {
          PointRate = input.ReadFloat();
          break;
        }
        case 64: {
          RewardRate = input.ReadInt32();
          break;
        }
      }
    }
  }

  /// <summary>
  /// Returns the reward at (sequenceId, sequenceIndex), moving both ref values forward when that
  /// spot has no reward and leaving them on the returned one. A spot is used up when its sequence
  /// is missing or the index is at or past its list length, and each move resets the index to 0.
  /// </summary>
  public global::RewardBoxRewardConfig GetSequenceIdAndIndex(ref int sequenceId, ref int sequenceIndex) {
    global::RewardBoxRewardConfig reward;
    do {
      global::RewardBoxRewardSequenceConfig sequence = MapFieldConvert.objectValue(List, sequenceId, (global::RewardBoxRewardSequenceConfig)null);
      bool exhausted = sequence == null || sequence.List.Count <= sequenceIndex;
      // Main range first, so an id in both ranges follows this rule. Example with Start 1, End 2,
      // LoopStart 3, LoopEnd 4 and two rewards per list: (1,1) returns as is, (1,2) becomes (2,0),
      // (2,2) becomes (3,0), (4,2) wraps to (3,0), and (7,0) jumps to (3,0).
      if (Start <= sequenceId && sequenceId <= End) {
        if (exhausted) {
          sequenceId++;
          sequenceIndex = 0;
        }
      } else if (LoopStart <= sequenceId && sequenceId <= LoopEnd) {
        if (exhausted) {
          // Wrapping from LoopEnd back to LoopStart makes the loop range repeat endlessly.
          sequenceId = (sequenceId == LoopEnd) ? LoopStart : sequenceId + 1;
          sequenceIndex = 0;
        }
      } else {
        // Any id outside both ranges, such as one past End that the loop range does not cover,
        // restarts at LoopStart.
        sequenceId = LoopStart;
        sequenceIndex = 0;
      }
      global::RewardBoxRewardSequenceConfig current = MapFieldConvert.objectValue(List, sequenceId, (global::RewardBoxRewardSequenceConfig)null);
      // The walk stops only when this lookup yields a reward, so the ranges must reach a sequence
      // that has one.
      reward = (current == null) ? null : RepeatedFieldConvert.objectValue(current.List, sequenceIndex);
    } while (reward == null);
    return reward;
  }

}
#endregion
#endregion Designer generated code
