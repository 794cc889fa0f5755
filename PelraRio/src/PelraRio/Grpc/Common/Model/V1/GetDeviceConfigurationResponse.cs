/*
 * Protocol Buffers message class for a device-configuration response: a result code, a failure
 * reason, three optional strings held as string wrapper values, and a oneof whose only case is a
 * Bliss2Configuration. Reading goes from MergeFrom(CodedInputStream) through the runtime into
 * InternalMergeFrom, which dispatches on each wire tag. Writing goes from WriteTo through the
 * runtime into InternalWriteTo, and CalculateSize mirrors its field checks so that size and bytes
 * agree. The oneof is held as an untyped object plus a case field, and the Bliss2Configuration
 * setter updates both together. Tags the switch does not recognise are kept in an unknown-field
 * set, which is copied, merged, compared, hashed and written out again along with the known
 * fields.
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
/// Implementing IBufferMessage lets the runtime call the span-based InternalWriteTo and
/// InternalMergeFrom below for both encoding and decoding.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
public sealed class GetDeviceConfigurationResponse : pb::IMessage<GetDeviceConfigurationResponse>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory builds a new empty instance for each parse; Parser exposes it to
  /// callers that decode bytes into fresh messages.
  /// </summary>
  private static readonly pb::MessageParser<GetDeviceConfigurationResponse> _parser = new pb::MessageParser<GetDeviceConfigurationResponse>(() => new GetDeviceConfigurationResponse());
  /// <summary>
  /// Holds fields read under tags this class does not recognise; it stays null until one is seen,
  /// so every direct use below checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<GetDeviceConfigurationResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 ties this class to the second message type in its file's reflection descriptor; if
    // the message order there changes, this index must change with it.
    get { return global::PelraRio.Grpc.Common.Model.V1.GetDeviceDetailsMessagesReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDeviceConfigurationResponse() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDeviceConfigurationResponse(GetDeviceConfigurationResponse other) : this() {
    // Enums are value types and strings are immutable, so only the oneof message below needs an
    // explicit Clone to avoid sharing mutable state.
    requestResult_ = other.requestResult_;
    failReason_ = other.failReason_;
    PlantId = other.PlantId;
    DeviceId = other.DeviceId;
    DeviceTag = other.DeviceTag;
    // Only the Bliss2 case carries an object; when the source case is None nothing is assigned, so
    // the copy also stays None.
    switch (other.DeviceConfigurationCase) {
      case DeviceConfigurationOneofCase.Bliss2Configuration:
        Bliss2Configuration = other.Bliss2Configuration.Clone();
        break;
    }

    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public GetDeviceConfigurationResponse Clone() {
    return new GetDeviceConfigurationResponse(this);
  }

  public const int RequestResultFieldNumber = 1;
  /// <summary>
  /// A result equal to Success is treated as the default: it is skipped when writing, sizing and
  /// hashing, and it never overwrites a value during a merge.
  /// </summary>
  private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success;
  /// <summary>
  ///正常結果
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
    get { return requestResult_; }
    set {
      requestResult_ = value;
    }
  }

  public const int FailReasonFieldNumber = 2;
  /// <summary>
  /// AuthenticationFailFailReason plays the default role for this field, so it is skipped when
  /// writing, sizing and hashing, and it never overwrites during a merge.
  /// </summary>
  private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.AuthenticationFailFailReason;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
    get { return failReason_; }
    set {
      failReason_ = value;
    }
  }

  public const int PlantIdFieldNumber = 3;
  /// <summary>
  /// Codec for a string wrapper with tag 26, which is field 3 with the length-delimited wire type
  /// (3 &lt;&lt; 3 | 2); a null plantId_ means absent, while an empty string is present but empty.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_plantId_codec = pb::FieldCodec.ForClassWrapper<string>(26);
  private string plantId_;
  /// <summary>
  /// ここから必要なフィールド
  /// plantId
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string PlantId {
    get { return plantId_; }
    set {
      plantId_ = value;
    }
  }

  public const int DeviceIdFieldNumber = 4;
  /// <summary>
  /// Wrapper codec with tag 34 (4 &lt;&lt; 3 | 2); a null deviceId_ marks the field as absent.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_deviceId_codec = pb::FieldCodec.ForClassWrapper<string>(34);
  private string deviceId_;
  /// <summary>
  /// デバイスid
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string DeviceId {
    get { return deviceId_; }
    set {
      deviceId_ = value;
    }
  }

  public const int DeviceTagFieldNumber = 5;
  /// <summary>
  /// Wrapper codec with tag 42 (5 &lt;&lt; 3 | 2); a null deviceTag_ marks the field as absent.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_deviceTag_codec = pb::FieldCodec.ForClassWrapper<string>(42);
  private string deviceTag_;
  /// <summary>
  /// デバイスのタグ名称
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string DeviceTag {
    get { return deviceTag_; }
    set {
      deviceTag_ = value;
    }
  }

  /// <summary>Field number for the "bliss2_configuration" field.</summary>
  public const int Bliss2ConfigurationFieldNumber = 6;
  /// <summary>
  /// Bliss2の構成
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public global::PelraRio.Grpc.Common.Model.V1.Bliss2Configuration Bliss2Configuration {
    // Returns null rather than throwing when the oneof holds nothing, so callers can test for null
    // instead of checking the case first.
    get { return deviceConfigurationCase_ == DeviceConfigurationOneofCase.Bliss2Configuration ? (global::PelraRio.Grpc.Common.Model.V1.Bliss2Configuration) deviceConfiguration_ : null; }
    set {
      // Assigning null sets the case back to None; any non-null value selects the Bliss2 case and
      // replaces whatever the oneof held.
      deviceConfiguration_ = value;
      deviceConfigurationCase_ = value == null ? DeviceConfigurationOneofCase.None : DeviceConfigurationOneofCase.Bliss2Configuration;
    }
  }

  /// <summary>
  /// Backing store for the oneof; deviceConfigurationCase_ records what it holds, and the getter
  /// checks that case before casting.
  /// </summary>
  private object deviceConfiguration_;
  /// <summary>Enum of possible cases for the "device_configuration" oneof.</summary>
  public enum DeviceConfigurationOneofCase {
    None = 0,
    /// <summary>
    /// The value 6 equals field number 6, so the case and the field it names share one number.
    /// </summary>
    Bliss2Configuration = 6,
  }
  private DeviceConfigurationOneofCase deviceConfigurationCase_ = DeviceConfigurationOneofCase.None;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public DeviceConfigurationOneofCase DeviceConfigurationCase {
    get { return deviceConfigurationCase_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearDeviceConfiguration() {
    // Both the case and the stored object are reset, so the getter returns null and the old value
    // is neither written nor hashed.
    deviceConfigurationCase_ = DeviceConfigurationOneofCase.None;
    deviceConfiguration_ = null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetDeviceConfigurationResponse);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(GetDeviceConfigurationResponse other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings are compared with the string operator, so null (absent) and empty (present) count as
    // different.
    if (RequestResult != other.RequestResult) return false;
    if (FailReason != other.FailReason) return false;
    if (PlantId != other.PlantId) return false;
    if (DeviceId != other.DeviceId) return false;
    if (DeviceTag != other.DeviceTag) return false;
    // object.Equals accepts null on either side, so two messages with no oneof set pass here and
    // are then compared by case.
    if (!object.Equals(Bliss2Configuration, other.Bliss2Configuration)) return false;
    if (DeviceConfigurationCase != other.DeviceConfigurationCase) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Fields at their defaults are left out and XOR ignores order; a freshly built message with no
    // unknown fields hashes to exactly 1, because case None adds 0.
    int hash = 1;
    if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) hash ^= RequestResult.GetHashCode();
    if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.AuthenticationFailFailReason) hash ^= FailReason.GetHashCode();
    if (plantId_ != null) hash ^= PlantId.GetHashCode();
    if (deviceId_ != null) hash ^= DeviceId.GetHashCode();
    if (deviceTag_ != null) hash ^= DeviceTag.GetHashCode();
    if (deviceConfigurationCase_ == DeviceConfigurationOneofCase.Bliss2Configuration) hash ^= Bliss2Configuration.GetHashCode();
    // Mixing in the case value (6 for Bliss2, 0 for None) keeps the hash consistent with Equals,
    // which also compares the case.
    hash ^= (int) deviceConfigurationCase_;
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The runtime sends this call to InternalWriteTo below through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each raw tag is the field number shifted left three bits plus the wire type: 8 is field 1 as
    // a varint, 16 is field 2 as a varint, and 50 is field 6 length-delimited.
    if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
      output.WriteRawTag(8);
      output.WriteEnum((int) RequestResult);
    }
    if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.AuthenticationFailFailReason) {
      output.WriteRawTag(16);
      output.WriteEnum((int) FailReason);
    }
    // The wrapper codecs write their own tags, and a non-null empty string is still written, which
    // keeps presence distinct from absence on the wire.
    if (plantId_ != null) {
      _single_plantId_codec.WriteTagAndValue(ref output, PlantId);
    }
    if (deviceId_ != null) {
      _single_deviceId_codec.WriteTagAndValue(ref output, DeviceId);
    }
    if (deviceTag_ != null) {
      _single_deviceTag_codec.WriteTagAndValue(ref output, DeviceTag);
    }
    if (deviceConfigurationCase_ == DeviceConfigurationOneofCase.Bliss2Configuration) {
      output.WriteRawTag(50);
      output.WriteMessage(Bliss2Configuration);
    }
    // Unknown fields are written last, after all known fields, so data read but not recognised is
    // emitted again rather than dropped.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Every branch must match InternalWriteTo, because a parent message uses this size as the
    // length prefix; the leading 1 in each sum is the one-byte tag for fields 1, 2 and 6.
    int size = 0;
    if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
    }
    if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.AuthenticationFailFailReason) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
    }
    if (plantId_ != null) {
      size += _single_plantId_codec.CalculateSizeWithTag(PlantId);
    }
    if (deviceId_ != null) {
      size += _single_deviceId_codec.CalculateSizeWithTag(DeviceId);
    }
    if (deviceTag_ != null) {
      size += _single_deviceTag_codec.CalculateSizeWithTag(DeviceTag);
    }
    if (deviceConfigurationCase_ == DeviceConfigurationOneofCase.Bliss2Configuration) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Bliss2Configuration);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(GetDeviceConfigurationResponse other) {
    // A null source is ignored instead of raising an error.
    if (other == null) {
      return;
    }
    // The enums are overwritten only when the source is not at its default, so merging a
    // default-valued message never resets a value already set.
    if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
      RequestResult = other.RequestResult;
    }
    if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.AuthenticationFailFailReason) {
      FailReason = other.FailReason;
    }
    // A present source string replaces an absent one even when it is empty, but an empty source
    // never overwrites a present value. For example, current "A" with source "" stays "A", while
    // current null with source "" becomes "".
    if (other.plantId_ != null) {
      if (plantId_ == null || other.PlantId != "") {
        PlantId = other.PlantId;
      }
    }
    if (other.deviceId_ != null) {
      if (deviceId_ == null || other.DeviceId != "") {
        DeviceId = other.DeviceId;
      }
    }
    if (other.deviceTag_ != null) {
      if (deviceTag_ == null || other.DeviceTag != "") {
        DeviceTag = other.DeviceTag;
      }
    }
    // The oneof message is merged field by field into any existing Bliss2Configuration instead of
    // replacing it, so values set only on this side survive.
    if (other.DeviceConfigurationCase == DeviceConfigurationOneofCase.Bliss2Configuration) {
      if (Bliss2Configuration == null) {
        Bliss2Configuration = new global::PelraRio.Grpc.Common.Model.V1.Bliss2Configuration();
      }
      Bliss2Configuration.MergeFrom(other.Bliss2Configuration);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The runtime calls InternalMergeFrom below, so decoded values are merged into this instance
    // rather than replacing it from scratch.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        // Any tag not listed, including a known field number sent with a different wire type, is
        // stored as an unknown field instead of failing.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        // The raw number is cast without any range check, so an enum number this code does not
        // define is kept as that number.
        RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
        break;
      }
      case 16: {
        FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
        break;
      }
      case 26: {
        string value = _single_plantId_codec.Read(ref input);
        // The same presence rule as MergeFrom applies: a decoded empty string fills only an absent
        // field and never overwrites one that is already set.
        if (plantId_ == null || value != "") {
          PlantId = value;
        }
        break;
      }
      case 34: {
        string value = _single_deviceId_codec.Read(ref input);
        if (deviceId_ == null || value != "") {
          DeviceId = value;
        }
        break;
      }
      case 42: {
        string value = _single_deviceTag_codec.Read(ref input);
        if (deviceTag_ == null || value != "") {
          DeviceTag = value;
        }
        break;
      }
      case 50: {
        // A fresh sub-message is seeded with any current Bliss2 value and then read into, so
        // repeated occurrences of field 6 merge. Assigning it afterwards also sets the case to
        // Bliss2.
        global::PelraRio.Grpc.Common.Model.V1.Bliss2Configuration subBuilder = new global::PelraRio.Grpc.Common.Model.V1.Bliss2Configuration();
        if (deviceConfigurationCase_ == DeviceConfigurationOneofCase.Bliss2Configuration) {
          subBuilder.MergeFrom(Bliss2Configuration);
        }
        input.ReadMessage(subBuilder);
        Bliss2Configuration = subBuilder;
        break;
      }
    }
    }
  }

}

#endregion

}

#endregion Designer generated code
