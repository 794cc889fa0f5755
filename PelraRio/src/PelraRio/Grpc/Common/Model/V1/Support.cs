/*
 * Defines three protobuf messages: PlantVersions holds version numbers, PlantSelector names a
 * plant by id or by name, and RoomAdd names a room by name or id and carries a list of PlantRemote
 * entries. Each message writes its set fields in field-number order, each with its wire tag, and
 * then appends any unknown fields it kept. Parsing reads tags until the input ends, sends each
 * known tag to its field and stores every other tag in _unknownFields, so those fields survive a
 * parse-and-write round trip. CalculateSize mirrors InternalWriteTo field by field, so a change to
 * one needs the same change in the other. MergeFrom(other) and the parse loop follow matching
 * override rules.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PelraRio.Grpc.Common.Model.V1 {
#region Messages
/// <summary>
/// Holds one plain int32 and two optional ints sent as wrapper messages. For the wrappers, null
/// (unset) differs from 0, while PlantVersion has no way to tell 0 from absent.
/// </summary>
public sealed class PlantVersions : pb::IMessage<PlantVersions>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser for this type; the lambda gives each parse a fresh, empty instance to fill.
  /// </summary>
  private static readonly pb::MessageParser<PlantVersions> _parser = new pb::MessageParser<PlantVersions>(() => new PlantVersions());
  /// <summary>
  /// Fields whose tags no case in InternalMergeFrom matches. It stays null until such a field is
  /// read or merged, and is written back after the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<PlantVersions> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up the descriptor by position in CommonReflection's message list, so it relies on
    // PlantVersions being at index 4 there.
    get { return CommonReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PlantVersions() {
  }

  /// <summary>
  /// Copy constructor. It assigns the backing field and the nullable values directly, and clones
  /// the unknown-field set so the copy does not share it with the source.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PlantVersions(PlantVersions other) : this() {
    plantVersion_ = other.plantVersion_;
    HomeSettingsVersion = other.HomeSettingsVersion;
    PlantUpdateVersion = other.PlantUpdateVersion;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PlantVersions Clone() {
    return new PlantVersions(this);
  }

  /// <summary>Field number for the "plantVersion" field.</summary>
  public const int PlantVersionFieldNumber = 1;
  /// <summary>
  /// Defaults to 0, which is also how an absent value reads, since 0 is never written to the wire.
  /// </summary>
  private int plantVersion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int PlantVersion {
    get { return plantVersion_; }
    set {
      plantVersion_ = value;
    }
  }

  /// <summary>Field number for the "homeSettingsVersion" field.</summary>
  public const int HomeSettingsVersionFieldNumber = 2;
  /// <summary>
  /// Codec for the field 2 wrapper. 18 is the tag (2 &lt;&lt; 3 | 2, length-delimited) used both to
  /// write and to read the wrapped value.
  /// </summary>
  private static readonly pb::FieldCodec<int?> _single_homeSettingsVersion_codec = pb::FieldCodec.ForStructWrapper<int>(18);
  private int? homeSettingsVersion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int? HomeSettingsVersion {
    get { return homeSettingsVersion_; }
    set {
      homeSettingsVersion_ = value;
    }
  }

  /// <summary>Field number for the "plantUpdateVersion" field.</summary>
  public const int PlantUpdateVersionFieldNumber = 3;
  /// <summary>
  /// Same wrapper codec for field 3. Its tag is 26, from 3 &lt;&lt; 3 | 2.
  /// </summary>
  private static readonly pb::FieldCodec<int?> _single_plantUpdateVersion_codec = pb::FieldCodec.ForStructWrapper<int>(26);
  private int? plantUpdateVersion_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int? PlantUpdateVersion {
    get { return plantUpdateVersion_; }
    set {
      plantUpdateVersion_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as PlantVersions);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(PlantVersions other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Nullable ints compare with lifted operators, so null differs from 0. A message with
    // HomeSettingsVersion unset is not equal to one with it set to 0.
    if (PlantVersion != other.PlantVersion) return false;
    if (HomeSettingsVersion != other.HomeSettingsVersion) return false;
    if (PlantUpdateVersion != other.PlantUpdateVersion) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each present field. Fields at their default are skipped.
    int hash = 1;
    if (PlantVersion != 0) hash ^= PlantVersion.GetHashCode();
    // Tests the backing field for null. A value set to 0 still counts as present here, but 0
    // hashes to 0, so it hashes the same as unset while Equals tells the two apart.
    if (homeSettingsVersion_ != null) hash ^= HomeSettingsVersion.GetHashCode();
    if (plantUpdateVersion_ != null) hash ^= PlantUpdateVersion.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Gives a JSON rendering of the fields, for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// WriteRawMessage routes through IBufferMessage to InternalWriteTo below, which holds the actual
  /// field layout.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Written only when nonzero, under tag 8 (field 1, varint). For example, 150 goes out as tag
    // byte 8 followed by a 2-byte varint.
    if (PlantVersion != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(PlantVersion);
    }
    // Written whenever non-null, including 0, so a receiver can see an explicit zero that
    // PlantVersion cannot express.
    if (homeSettingsVersion_ != null) {
      _single_homeSettingsVersion_codec.WriteTagAndValue(ref output, HomeSettingsVersion);
    }
    if (plantUpdateVersion_ != null) {
      _single_plantUpdateVersion_codec.WriteTagAndValue(ref output, PlantUpdateVersion);
    }
    // Unknown fields go last, so data this type does not recognise reaches the output unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Adds up the same fields, under the same conditions, as InternalWriteTo.
    int size = 0;
    if (PlantVersion != 0) {
      // One byte for tag 8 plus the varint length. For example, 150 gives 1 + 2 = 3 bytes; a
      // negative int32 takes 10 varint bytes, for a total of 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlantVersion);
    }
    if (homeSettingsVersion_ != null) {
      size += _single_homeSettingsVersion_codec.CalculateSizeWithTag(HomeSettingsVersion);
    }
    if (plantUpdateVersion_ != null) {
      size += _single_plantUpdateVersion_codec.CalculateSizeWithTag(PlantUpdateVersion);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(PlantVersions other) {
    // A null source is a no-op.
    if (other == null) {
      return;
    }
    // A zero in other cannot be told from absent, so it never overwrites an existing value.
    if (other.PlantVersion != 0) {
      PlantVersion = other.PlantVersion;
    }
    if (other.homeSettingsVersion_ != null) {
      // Copies when this side is unset, or when other's value is nonzero. For example, this=5 and
      // other=0 leaves 5, while this=null and other=0 gives 0.
      if (homeSettingsVersion_ == null || other.HomeSettingsVersion != 0) {
        HomeSettingsVersion = other.HomeSettingsVersion;
      }
    }
    if (other.plantUpdateVersion_ != null) {
      if (plantUpdateVersion_ == null || other.PlantUpdateVersion != 0) {
        PlantUpdateVersion = other.PlantUpdateVersion;
      }
    }
    // Combines both unknown-field sets; the result stays null only if both were null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Parses onto the existing instance through InternalMergeFrom, so fields already set are kept
  /// unless the input overrides them.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length-limited message, which
    // ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not matched below lands here, including a known field number that arrives with
          // an unexpected wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If field 1 appears more than once, the last value read wins.
          PlantVersion = input.ReadInt32();
          break;
        }
        case 18: {
          int? value = _single_homeSettingsVersion_codec.Read(ref input);
          // Same rule as MergeFrom: an explicit 0 does not replace a value that is already set.
          if (homeSettingsVersion_ == null || value != 0) {
            HomeSettingsVersion = value;
          }
          break;
        }
        case 26: {
          int? value = _single_plantUpdateVersion_codec.Read(ref input);
          if (plantUpdateVersion_ == null || value != 0) {
            PlantUpdateVersion = value;
          }
          break;
        }
      }
    }
  }
}

/// <summary>
/// Picks a plant by exactly one of two strings. Both share one object slot, and
/// plantIdentifierCase_ records which one, if any, it holds.
/// </summary>
public sealed class PlantSelector : pb::IMessage<PlantSelector>, pb::IBufferMessage {
  private static readonly pb::MessageParser<PlantSelector> _parser = new pb::MessageParser<PlantSelector>(() => new PlantSelector());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<PlantSelector> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return CommonReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PlantSelector() {
  }

  /// <summary>
  /// Copies only the active member. A source in the None case leaves both members unset.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PlantSelector(PlantSelector other) : this() {
    switch (other.PlantIdentifierCase) {
      case PlantIdentifierOneofCase.PlantId:
        PlantId = other.PlantId;
        break;
      case PlantIdentifierOneofCase.PlantName:
        PlantName = other.PlantName;
        break;
    }

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PlantSelector Clone() {
    return new PlantSelector(this);
  }

  /// <summary>Field number for the "plantId" field.</summary>
  public const int PlantIdFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string PlantId {
    // Returns "" whenever the other member or no member is active, so it never returns null.
    get { return plantIdentifierCase_ == PlantIdentifierOneofCase.PlantId ? (string) plantIdentifier_ : ""; }
    set {
      // Rejects null by throwing and switches the case, which drops the other member. For example,
      // after PlantId="a" and then PlantName="b", PlantId reads "".
      plantIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      plantIdentifierCase_ = PlantIdentifierOneofCase.PlantId;
    }
  }

  /// <summary>Field number for the "plantName" field.</summary>
  public const int PlantNameFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string PlantName {
    get { return plantIdentifierCase_ == PlantIdentifierOneofCase.PlantName ? (string) plantIdentifier_ : ""; }
    set {
      plantIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      plantIdentifierCase_ = PlantIdentifierOneofCase.PlantName;
    }
  }

  /// <summary>
  /// Holds the string of whichever member is active, and null in the None case.
  /// </summary>
  private object plantIdentifier_;
  /// <summary>Enum of possible cases for the "plantIdentifier" oneof.</summary>
  public enum PlantIdentifierOneofCase {
    None = 0,
    PlantId = 1,
    PlantName = 2,
  }
  private PlantIdentifierOneofCase plantIdentifierCase_ = PlantIdentifierOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public PlantIdentifierOneofCase PlantIdentifierCase {
    get { return plantIdentifierCase_; }
  }

  /// <summary>
  /// Returns the oneof to None; afterwards both getters read "".
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearPlantIdentifier() {
    plantIdentifierCase_ = PlantIdentifierOneofCase.None;
    plantIdentifier_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as PlantSelector);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(PlantSelector other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The case is compared as well, because a selector with PlantId set to "" and one with nothing
    // set both read "" from both getters. Only the case tells them apart.
    if (PlantId != other.PlantId) return false;
    if (PlantName != other.PlantName) return false;
    if (PlantIdentifierCase != other.PlantIdentifierCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (plantIdentifierCase_ == PlantIdentifierOneofCase.PlantId) hash ^= PlantId.GetHashCode();
    if (plantIdentifierCase_ == PlantIdentifierOneofCase.PlantName) hash ^= PlantName.GetHashCode();
    // Mixing in the case (0, 1 or 2) lets those two states hash differently too.
    hash ^= (int) plantIdentifierCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Only the active member is written, with no emptiness check, so an explicitly set "" still
    // goes out as tag 10 (field 1, length-delimited) with length 0.
    if (plantIdentifierCase_ == PlantIdentifierOneofCase.PlantId) {
      output.WriteRawTag(10);
      output.WriteString(PlantId);
    }
    if (plantIdentifierCase_ == PlantIdentifierOneofCase.PlantName) {
      output.WriteRawTag(18);
      output.WriteString(PlantName);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (plantIdentifierCase_ == PlantIdentifierOneofCase.PlantId) {
      // One tag byte plus the length prefix and UTF-8 bytes. For example, "abc" gives 1 + 1 + 3 =
      // 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
    }
    if (plantIdentifierCase_ == PlantIdentifierOneofCase.PlantName) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantName);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(PlantSelector other) {
    if (other == null) {
      return;
    }
    // Other's active member replaces whatever this holds. A source in the None case leaves this
    // unchanged.
    switch (other.PlantIdentifierCase) {
      case PlantIdentifierOneofCase.PlantId:
        PlantId = other.PlantId;
        break;
      case PlantIdentifierOneofCase.PlantName:
        PlantName = other.PlantName;
        break;
    }

    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If both tags appear in the input, whichever is read last decides the case.
          PlantId = input.ReadString();
          break;
        }
        case 18: {
          PlantName = input.ReadString();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Names a room by exactly one of two strings, held in a oneof that works like PlantSelector's, and
/// carries a list of PlantRemote messages in field 7.
/// </summary>
public sealed class RoomAdd : pb::IMessage<RoomAdd>, pb::IBufferMessage {
  private static readonly pb::MessageParser<RoomAdd> _parser = new pb::MessageParser<RoomAdd>(() => new RoomAdd());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<RoomAdd> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return CommonReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RoomAdd() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RoomAdd(RoomAdd other) : this() {
    // Clones the list so the copy has its own RepeatedField, then copies only the active oneof
    // member.
    remotes_ = other.remotes_.Clone();
    switch (other.RoomIdentifierCase) {
      case RoomIdentifierOneofCase.Name:
        Name = other.Name;
        break;
      case RoomIdentifierOneofCase.RoomId:
        RoomId = other.RoomId;
        break;
    }

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RoomAdd Clone() {
    return new RoomAdd(this);
  }

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Name {
    // Returns "" unless Name is the active member, in the same way as PlantSelector's getters.
    get { return roomIdentifierCase_ == RoomIdentifierOneofCase.Name ? (string) roomIdentifier_ : ""; }
    set {
      roomIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      roomIdentifierCase_ = RoomIdentifierOneofCase.Name;
    }
  }

  /// <summary>Field number for the "roomId" field.</summary>
  public const int RoomIdFieldNumber = 2;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string RoomId {
    get { return roomIdentifierCase_ == RoomIdentifierOneofCase.RoomId ? (string) roomIdentifier_ : ""; }
    set {
      roomIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      roomIdentifierCase_ = RoomIdentifierOneofCase.RoomId;
    }
  }

  /// <summary>Field number for the "remotes" field.</summary>
  public const int RemotesFieldNumber = 7;
  /// <summary>
  /// Codec for field 7. Its tag 58 comes from 7 &lt;&lt; 3 | 2, and each element is parsed with
  /// PlantRemote.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.PlantRemote> _repeated_remotes_codec
      = pb::FieldCodec.ForMessage(58, global::PelraRio.Grpc.Common.Model.V1.PlantRemote.Parser);
  /// <summary>
  /// Readonly and never null. Callers change its contents through Remotes but cannot replace the
  /// list itself.
  /// </summary>
  private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.PlantRemote> remotes_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.PlantRemote>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.PlantRemote> Remotes {
    get { return remotes_; }
  }

  private object roomIdentifier_;
  /// <summary>Enum of possible cases for the "roomIdentifier" oneof.</summary>
  public enum RoomIdentifierOneofCase {
    None = 0,
    Name = 1,
    RoomId = 2,
  }
  private RoomIdentifierOneofCase roomIdentifierCase_ = RoomIdentifierOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RoomIdentifierOneofCase RoomIdentifierCase {
    get { return roomIdentifierCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearRoomIdentifier() {
    roomIdentifierCase_ = RoomIdentifierOneofCase.None;
    roomIdentifier_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as RoomAdd);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(RoomAdd other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Name != other.Name) return false;
    if (RoomId != other.RoomId) return false;
    // RepeatedField equality compares the elements pairwise and in order, so the same entries in a
    // different order are not equal.
    if(!remotes_.Equals(other.remotes_)) return false;
    if (RoomIdentifierCase != other.RoomIdentifierCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    if (roomIdentifierCase_ == RoomIdentifierOneofCase.Name) hash ^= Name.GetHashCode();
    if (roomIdentifierCase_ == RoomIdentifierOneofCase.RoomId) hash ^= RoomId.GetHashCode();
    // Always mixed in, even when the list is empty.
    hash ^= remotes_.GetHashCode();
    hash ^= (int) roomIdentifierCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (roomIdentifierCase_ == RoomIdentifierOneofCase.Name) {
      output.WriteRawTag(10);
      output.WriteString(Name);
    }
    if (roomIdentifierCase_ == RoomIdentifierOneofCase.RoomId) {
      output.WriteRawTag(18);
      output.WriteString(RoomId);
    }
    // Each element is written as its own tag-58 entry after the oneof member; an empty list writes
    // nothing.
    remotes_.WriteTo(ref output, _repeated_remotes_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (roomIdentifierCase_ == RoomIdentifierOneofCase.Name) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (roomIdentifierCase_ == RoomIdentifierOneofCase.RoomId) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomId);
    }
    // Adds, for each element, its tag byte, its length prefix and its encoded size, matching the
    // writes above.
    size += remotes_.CalculateSize(_repeated_remotes_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(RoomAdd other) {
    if (other == null) {
      return;
    }
    // Appends rather than replaces. For example, 2 remotes here merged with 3 in other gives 5,
    // and merging the same source twice duplicates its entries.
    remotes_.Add(other.remotes_);
    switch (other.RoomIdentifierCase) {
      case RoomIdentifierOneofCase.Name:
        Name = other.Name;
        break;
      case RoomIdentifierOneofCase.RoomId:
        RoomId = other.RoomId;
        break;
    }

    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          Name = input.ReadString();
          break;
        }
        case 18: {
          RoomId = input.ReadString();
          break;
        }
        case 58: {
          // Appends each occurrence, so repeated tag-58 entries accumulate and parsing onto a
          // filled instance extends its list.
          remotes_.AddEntriesFrom(ref input, _repeated_remotes_codec);
          break;
        }
      }
    }
  }
}

#endregion
}

#endregion Designer generated code
