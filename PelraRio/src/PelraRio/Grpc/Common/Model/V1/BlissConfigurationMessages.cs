/*
 * Defines three Protocol Buffers response messages that report the outcome of an add operation.
 * Each carries a RequestResult enum, a FailReason enum and an optional device id, and the first
 * two also carry a plant id. In every class a MessageParser creates an empty instance and fills it
 * through InternalMergeFrom, tag by tag, while InternalWriteTo and CalculateSize walk the same
 * fields in field-number order and skip any that hold their default. The defaults are Success,
 * NoFail, a null device id and an empty plant id, and the same tests decide which fields enter
 * GetHashCode and which overwrite the target in MergeFrom. Unrecognised tags are kept in
 * _unknownFields and written back out, so they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PelraRio.Grpc.Common.Model.V1 {
  #region Messages
  /// <summary>
  /// Bliss 1 添加返回
  /// </summary>
  public sealed partial class AddBliss1Response : pb::IMessage<AddBliss1Response>
      , pb::IBufferMessage
      , IResponse
  {
    /// <summary>
    /// Shared parser; its factory supplies a fresh empty instance for every parse, which the parser
    /// then fills through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<AddBliss1Response> _parser = new pb::MessageParser<AddBliss1Response>(() => new AddBliss1Response());
    /// <summary>
    /// Holds fields read under tags this class does not handle; it stays null until such a field
    /// arrives, which is why every method that uses it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AddBliss1Response> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 1 in the message list of the descriptor held by
      // BlissConfigurationMessagesReflection; reflection and JSON formatting get field names
      // through it, so this index has to point at this message's entry.
      get { return global::PelraRio.Grpc.Common.Model.V1.BlissConfigurationMessagesReflection.Descriptor.MessageTypes[1]; }
    }

    /// <summary>
    /// Lets code that holds only an IMessage reach the same static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss1Response() {
      // OnConstruction is a partial method, so if no body is supplied the language drops the call
      // and construction only runs the field initialisers.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss1Response(AddBliss1Response other) : this() {
      // Fields are copied directly, bypassing the PlantId null check; strings are immutable, so
      // sharing them is harmless, and only the unknown-field set is cloned so later merges into
      // the copy leave the source unchanged.
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      deviceId_ = other.deviceId_;
      plantId_ = other.plantId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss1Response Clone() {
      return new AddBliss1Response(this);
    }

    /// <summary>Field number for the "requestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// Success is the value the write, size, hash and merge code all treat as "not set", so it is
    /// never put on the wire.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "failReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    /// <summary>Field number for the "deviceId" field.</summary>
    public const int DeviceIdFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with the length-delimited wire type (3 &lt;&lt; 3 | 2); the wrapper codec
    /// writes the string as a nested message, so null means absent and an empty string is still
    /// sent.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_deviceId_codec = pb::FieldCodec.ForClassWrapper<string>(26);
    /// <summary>
    /// Null is a legal value here and means the device id is absent; the setter does no null check.
    /// </summary>
    private string deviceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = value;
      }
    }

    /// <summary>Field number for the "plantId" field.</summary>
    public const int PlantIdFieldNumber = 4;
    /// <summary>
    /// Starts as an empty string, and the setter's CheckNotNull throws on null, so plantId_ is
    /// never null and PlantId.Length below is always safe to read.
    /// </summary>
    private string plantId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PlantId {
      get { return plantId_; }
      set {
        plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, which the typed overload then reports as
      // unequal.
      return Equals(other as AddBliss1Response);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AddBliss1Response other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Every field is compared, defaults included; DeviceId uses string equality, so a null id
      // and an empty id are different.
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      if (DeviceId != other.DeviceId) return false;
      if (PlantId != other.PlantId) return false;
      // Unknown fields take part too, so two messages with equal known fields but different
      // unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Only non-default fields are XORed in, so a new instance with no unknown fields hashes to
      // 1; equal messages hold equal values and therefore equal hashes.
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) hash ^= FailReason.GetHashCode();
      if (deviceId_ != null) hash ^= DeviceId.GetHashCode();
      if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON form of the message for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls InternalWriteTo below through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1 as a varint (1 << 3 | 0) and tag 16 is field 2 (2 << 3 | 0); because
      // defaults are skipped, a Success/NoFail response with no ids and no unknown fields writes
      // zero bytes.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      // Written whenever the id is non-null, even when empty, which lets a reader tell an empty id
      // from a missing one.
      if (deviceId_ != null) {
        _single_deviceId_codec.WriteTagAndValue(ref output, DeviceId);
      }
      if (PlantId.Length != 0) {
        // Tag 34 is field 4, length-delimited (4 << 3 | 2); WriteString emits a length prefix
        // followed by the UTF-8 bytes.
        output.WriteRawTag(34);
        output.WriteString(PlantId);
      }
      // Unknown fields go last, after the known ones, so a message passed through unchanged keeps
      // them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors InternalWriteTo branch for branch; the library sizes its output buffer from this
      // value, so a field added to one method has to be added to the other.
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        // Each tag costs one byte because field numbers 1 to 4 are below 16; an enum whose numeric
        // value lies from 0 to 127 adds one more, so such a value costs 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (deviceId_ != null) {
        size += _single_deviceId_codec.CalculateSizeWithTag(DeviceId);
      }
      if (PlantId.Length != 0) {
        // ComputeStringSize counts the length prefix plus UTF-8 bytes: "abc" gives 1 + (1 + 3) =
        // 5, and non-ASCII characters take more than one byte each.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AddBliss1Response other) {
      // A null source is ignored; below, scalar fields only take the source's value when it is
      // non-default, so a merge can never reset a field to Success, NoFail or "".
      if (other == null) {
        return;
      }
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        FailReason = other.FailReason;
      }
      // The id is taken when the source has one and either this instance has none or the source's
      // is non-empty: ours "A" with source "" keeps "A", while ours null with source "" becomes
      // "".
      if (other.deviceId_ != null) {
        if (deviceId_ == null || other.DeviceId != "") {
          DeviceId = other.DeviceId;
        }
      }
      if (other.PlantId.Length != 0) {
        PlantId = other.PlantId;
      }
      // Combines both unknown-field sets; when this instance has none it receives the source's
      // fields.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom, so values already on this instance stay unless the
      // stream sets them again.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each case consumes exactly
      // the bytes of its own field.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag without a case, including a known field number sent with an unexpected wire
            // type, is stored rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The int is cast without a range check, so a number missing from the enum is kept as
            // that raw value.
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
          case 26: {
            string value = _single_deviceId_codec.Read(ref input);
            // Same rule as MergeFrom: if field 3 arrives twice, first "A" and then "", the id
            // stays "A".
            if (deviceId_ == null || value != "") {
              DeviceId = value;
            }
            break;
          }
          case 34: {
            // A repeated tag 34 simply overwrites, so the last occurrence wins, even an empty one.
            PlantId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Bliss 2 添加返回
  /// </summary>
  public sealed partial class AddBliss2Response : pb::IMessage<AddBliss2Response>
      , pb::IBufferMessage
      , IResponse
  {
    /// <summary>
    /// Same parse path as AddBliss1Response: a fresh instance filled through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<AddBliss2Response> _parser = new pb::MessageParser<AddBliss2Response>(() => new AddBliss2Response());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AddBliss2Response> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 9 in the same descriptor list; it has to keep matching this message's entry.
      get { return global::PelraRio.Grpc.Common.Model.V1.BlissConfigurationMessagesReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss2Response() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss2Response(AddBliss2Response other) : this() {
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      deviceId_ = other.deviceId_;
      plantId_ = other.plantId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss2Response Clone() {
      return new AddBliss2Response(this);
    }

    /// <summary>Field number for the "requestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "failReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    /// <summary>Field number for the "deviceId" field.</summary>
    public const int DeviceIdFieldNumber = 3;
    /// <summary>
    /// Same wrapper codec under tag 26, so a null DeviceId is left out and an empty one is written.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_deviceId_codec = pb::FieldCodec.ForClassWrapper<string>(26);
    private string deviceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = value;
      }
    }

    /// <summary>Field number for the "plantId" field.</summary>
    public const int PlantIdFieldNumber = 4;
    /// <summary>
    /// Never null, because the setter's CheckNotNull throws on null input.
    /// </summary>
    private string plantId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PlantId {
      get { return plantId_; }
      set {
        plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AddBliss2Response);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AddBliss2Response other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Null and empty device ids compare unequal here, the same as in AddBliss1Response.
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      if (DeviceId != other.DeviceId) return false;
      if (PlantId != other.PlantId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // A fresh instance with no unknown fields hashes to 1, since only non-default fields are
      // folded in.
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) hash ^= FailReason.GetHashCode();
      if (deviceId_ != null) hash ^= DeviceId.GetHashCode();
      if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Same field order and default-skipping as AddBliss1Response, so both types share one wire
      // layout for fields 1 to 4.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (deviceId_ != null) {
        _single_deviceId_codec.WriteTagAndValue(ref output, DeviceId);
      }
      if (PlantId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(PlantId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Has to match InternalWriteTo exactly; the plant id "ab", for example, adds 1 + (1 + 2) = 4
      // bytes.
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (deviceId_ != null) {
        size += _single_deviceId_codec.CalculateSizeWithTag(DeviceId);
      }
      if (PlantId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AddBliss2Response other) {
      // Source defaults leave the target untouched, so this merge cannot clear RequestResult,
      // FailReason or PlantId.
      if (other == null) {
        return;
      }
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        FailReason = other.FailReason;
      }
      // An empty source id replaces only an absent one and never overwrites an existing id.
      if (other.deviceId_ != null) {
        if (deviceId_ == null || other.DeviceId != "") {
          DeviceId = other.DeviceId;
        }
      }
      if (other.PlantId.Length != 0) {
        PlantId = other.PlantId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0; unknown tags are kept for re-serialisation.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
          case 26: {
            string value = _single_deviceId_codec.Read(ref input);
            if (deviceId_ == null || value != "") {
              DeviceId = value;
            }
            break;
          }
          case 34: {
            PlantId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// 添加添加执行器 的返回
  /// </summary>
  public sealed partial class AddBliss2ActuatorResponse : pb::IMessage<AddBliss2ActuatorResponse>
      , pb::IBufferMessage
      , IResponse
  {
    /// <summary>
    /// Parser for the actuator response, which has only fields 1 to 3.
    /// </summary>
    private static readonly pb::MessageParser<AddBliss2ActuatorResponse> _parser = new pb::MessageParser<AddBliss2ActuatorResponse>(() => new AddBliss2ActuatorResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AddBliss2ActuatorResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 14 in the descriptor list of BlissConfigurationMessagesReflection.
      get { return global::PelraRio.Grpc.Common.Model.V1.BlissConfigurationMessagesReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss2ActuatorResponse() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss2ActuatorResponse(AddBliss2ActuatorResponse other) : this() {
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      deviceId_ = other.deviceId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddBliss2ActuatorResponse Clone() {
      return new AddBliss2ActuatorResponse(this);
    }

    /// <summary>Field number for the "requestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "failReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    /// <summary>Field number for the "deviceId" field.</summary>
    public const int DeviceIdFieldNumber = 3;
    /// <summary>
    /// Tag 26 again, so absent and empty device ids stay distinct.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_deviceId_codec = pb::FieldCodec.ForClassWrapper<string>(26);
    private string deviceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as AddBliss2ActuatorResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AddBliss2ActuatorResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality covers the three known fields and then the unknown fields.
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      if (DeviceId != other.DeviceId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) hash ^= FailReason.GetHashCode();
      if (deviceId_ != null) hash ^= DeviceId.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes at most three known fields; a plant id read under tag 34 is kept only among the
      // unknown fields and comes back out from there.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (deviceId_ != null) {
        _single_deviceId_codec.WriteTagAndValue(ref output, DeviceId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Tracks the three-field layout of InternalWriteTo plus any unknown fields.
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (deviceId_ != null) {
        size += _single_deviceId_codec.CalculateSizeWithTag(DeviceId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AddBliss2ActuatorResponse other) {
      // A null source is ignored, and as in the other types only non-default source values are
      // copied.
      if (other == null) {
        return;
      }
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.NoFail) {
        FailReason = other.FailReason;
      }
      if (other.deviceId_ != null) {
        // An existing id is replaced only by a non-empty one, while an absent id accepts even "".
        if (deviceId_ == null || other.DeviceId != "") {
          DeviceId = other.DeviceId;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // This class has no case for tag 34, so a plant id in the stream ends up in _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
          case 26: {
            string value = _single_deviceId_codec.Read(ref input);
            // A later empty wrapper does not overwrite an id already read from the same stream.
            if (deviceId_ == null || value != "") {
              DeviceId = value;
            }
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
