/*
 * Defines a protobuf request that sets a device's temperature unit, with an added IsValid check.
 * Nine fields hold client info, plant, device and gateway identifiers, two firmware versions, a
 * serial number and the unit. Proto3 defaults (null message, empty string, zero, Unknown) count as
 * absent and are not written. GatewayId is a wrapper, where null is absent but an empty string is
 * a real value. Parsing runs from Parser into InternalMergeFrom, and writing runs from WriteTo
 * into InternalWriteTo; CalculateSize must count exactly the bytes InternalWriteTo emits. Parsing
 * never calls IsValid, so a parsed message may still be invalid.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PelraRio.Grpc.Common.Model.V1 {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
public sealed partial class SetUnitOfMeasureCommandRequest : IEntityWithClientInfo, IRequestWithDeviceInfoValidable, IRequestValidable, IRequestWithDeviceInfo, pb::IMessage<SetUnitOfMeasureCommandRequest>
    , pb::IBufferMessage
{
    /// <summary>
    /// Each parse calls the factory for a fresh instance, so parsed messages share no state.
    /// </summary>
    private static readonly pb::MessageParser<SetUnitOfMeasureCommandRequest> _parser = new pb::MessageParser<SetUnitOfMeasureCommandRequest>(() => new SetUnitOfMeasureCommandRequest());
    /// <summary>
    /// Stays null until a tag with no case in InternalMergeFrom is read. Such fields are written
    /// back out, so data this class does not know survives a round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>Field number for the "client_info" field.</summary>
    public const int ClientInfoFieldNumber = 1;
    /// <summary>
    /// Null means client_info is absent: it is then left out on write and makes IsValid return
    /// false.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.ClientInfo clientInfo_;
    /// <summary> Plant's unique id. </summary>
    public const int PlantIdFieldNumber = 2;
    /// <summary>
    /// The plain string fields start empty, never null. Empty means unset and is not serialized.
    /// </summary>
    private string plantId_ = "";
    /// <summary> Device's tag. </summary>
    public const int DeviceTagFieldNumber = 3;
    private string deviceTag_ = "";
    /// <summary> Device's unique id. </summary>
    public const int DeviceIdFieldNumber = 4;
    private string deviceId_ = "";
    /// <summary> Device's gateway ID. </summary>
    public const int GatewayIdFieldNumber = 5;
    /// <summary>
    /// Field 5 is a string wrapper message, so its tag is 42 = (5 &lt;&lt; 3) | 2, the
    /// length-delimited wire type. The codec writes and reads the wrapper around the bare string.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_gatewayId_codec = pb::FieldCodec.ForClassWrapper<string>(42);
    /// <summary>
    /// Null means absent. Unlike the plain strings, an empty string here is present and is written.
    /// </summary>
    private string gatewayId_;
    /// <summary> Field number for the "device_firmware_version" field.</summary>
    public const int DeviceFirmwareVersionFieldNumber = 6;
    private int deviceFirmwareVersion_;
    /// <summary> Field number for the "gateway_firmware_version" field.</summary>
    public const int GatewayFirmwareVersionFieldNumber = 7;
    private int gatewayFirmwareVersion_;
    /// <summary> Device's serial number </summary>
    public const int DeviceSerialNumberFieldNumber = 8;
    private string deviceSerialNumber_ = "";
    /// <summary> Field number for the "unit_of_measure" field.</summary>
    public const int UnitOfMeasureFieldNumber = 9;
    /// <summary>
    /// Starts at Unknown, which is both the unwritten default and a value IsValid rejects.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure unitOfMeasure_ = global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure.Unknown;

    /// <summary>
    /// Passes only if ClientInfo is set, the device check from IRequestWithDeviceInfo succeeds, and
    /// the unit is exactly Celsius or Fahrenheit. Parsing casts any integer to UnitOfMeasure, so
    /// Unknown and unrecognized numbers both fail here. The &amp;&amp; chain stops at the first
    /// false, so the device check is skipped when ClientInfo is null.
    /// </summary>
    public bool IsValid()
    {
        return ClientInfo is not null
        && ((IRequestWithDeviceInfo)this).IsValidDevice()
        && (UnitOfMeasure == UnitOfMeasure.Celsius || UnitOfMeasure == UnitOfMeasure.Fahrenheit);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SetUnitOfMeasureCommandRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the Bliss command descriptor's message list, so index 19 must
      // match where this message sits in that definition.
      get { return global::PelraRio.Grpc.Common.Model.V1.BlissCommandMessagesReflection.Descriptor.MessageTypes[19]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetUnitOfMeasureCommandRequest() {
      // Calls the OnConstruction partial hook; with no implementation the call has no effect.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetUnitOfMeasureCommandRequest(SetUnitOfMeasureCommandRequest other) : this() {
      // ClientInfo is cloned so the copy can change independently. Strings are immutable, so
      // sharing their references is enough, and the unknown-field set is cloned as well.
      clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
      plantId_ = other.plantId_;
      deviceTag_ = other.deviceTag_;
      deviceId_ = other.deviceId_;
      // Goes through the property, which accepts null, so an absent GatewayId stays absent in the
      // copy.
      GatewayId = other.GatewayId;
      deviceFirmwareVersion_ = other.deviceFirmwareVersion_;
      gatewayFirmwareVersion_ = other.gatewayFirmwareVersion_;
      deviceSerialNumber_ = other.deviceSerialNumber_;
      unitOfMeasure_ = other.unitOfMeasure_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SetUnitOfMeasureCommandRequest Clone() {
      // Changing the clone's ClientInfo leaves this instance untouched.
      return new SetUnitOfMeasureCommandRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.ClientInfo ClientInfo {
      get { return clientInfo_; }
      set {
        // Accepts null, which clears the field.
        clientInfo_ = value;
      }
    }

    /// <summary> Plant's unique id. </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PlantId {
      get { return plantId_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, and the other string setters follow
        // the same rule. Assign an empty string to clear the field.
        plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary> Device's tag. </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeviceTag {
      get { return deviceTag_; }
      set {
        deviceTag_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary> Device's unique id. </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary> Device's gateway ID. </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string GatewayId {
      get { return gatewayId_; }
      set {
        // No null check: null makes the wrapper field absent, while an empty string keeps it
        // present but empty.
        gatewayId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int DeviceFirmwareVersion {
      get { return deviceFirmwareVersion_; }
      set {
        deviceFirmwareVersion_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int GatewayFirmwareVersion {
      get { return gatewayFirmwareVersion_; }
      set {
        gatewayFirmwareVersion_ = value;
      }
    }

    /// <summary> Device's serial number </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeviceSerialNumber {
      get { return deviceSerialNumber_; }
      set {
        deviceSerialNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure UnitOfMeasure {
      get { return unitOfMeasure_; }
      set {
        // Any integer cast to the enum is stored as is; only IsValid limits the range.
        unitOfMeasure_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A value of another type becomes null through the as cast, and the typed overload treats
      // null as unequal.
      return Equals(other as SetUnitOfMeasureCommandRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SetUnitOfMeasureCommandRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // ClientInfo is compared by value through its own Equals, and two nulls count as equal.
      if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
      if (PlantId != other.PlantId) return false;
      if (DeviceTag != other.DeviceTag) return false;
      if (DeviceId != other.DeviceId) return false;
      // Null and an empty GatewayId differ here, just as on the wire, where only null is left out.
      if (GatewayId != other.GatewayId) return false;
      if (DeviceFirmwareVersion != other.DeviceFirmwareVersion) return false;
      if (GatewayFirmwareVersion != other.GatewayFirmwareVersion) return false;
      if (DeviceSerialNumber != other.DeviceSerialNumber) return false;
      if (UnitOfMeasure != other.UnitOfMeasure) return false;
      // Unknown fields count too, so two messages with the same known fields but different unknown
      // data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their defaults. A message with
      // every field at its default therefore hashes to 1.
      int hash = 1;
      if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
      if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
      if (DeviceTag.Length != 0) hash ^= DeviceTag.GetHashCode();
      if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
      // Tests for null rather than length, because an empty GatewayId is a present value.
      if (gatewayId_ != null) hash ^= GatewayId.GetHashCode();
      if (DeviceFirmwareVersion != 0) hash ^= DeviceFirmwareVersion.GetHashCode();
      if (GatewayFirmwareVersion != 0) hash ^= GatewayFirmwareVersion.GetHashCode();
      if (DeviceSerialNumber.Length != 0) hash ^= DeviceSerialNumber.GetHashCode();
      if (UnitOfMeasure != global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure.Unknown) hash ^= UnitOfMeasure.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON for logs and debugging, not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands the stream's buffer to InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field number. Each tag is (field number << 3) | wire type: 10 =
      // (1 << 3) | 2 for the length-delimited ClientInfo, 48 = (6 << 3) | 0 for the varint
      // DeviceFirmwareVersion, and 72 = (9 << 3) | 0 for the enum.
      if (clientInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(ClientInfo);
      }
      if (PlantId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PlantId);
      }
      if (DeviceTag.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DeviceTag);
      }
      if (DeviceId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(DeviceId);
      }
      if (gatewayId_ != null) {
        // The codec writes tag 42 and the wrapper even when GatewayId is empty, which keeps empty
        // apart from absent.
        _single_gatewayId_codec.WriteTagAndValue(ref output, GatewayId);
      }
      if (DeviceFirmwareVersion != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(DeviceFirmwareVersion);
      }
      if (GatewayFirmwareVersion != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(GatewayFirmwareVersion);
      }
      if (DeviceSerialNumber.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(DeviceSerialNumber);
      }
      if (UnitOfMeasure != global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure.Unknown) {
        output.WriteRawTag(72);
        output.WriteEnum((int) UnitOfMeasure);
      }
      // Unknown fields are appended after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Every tag here is below 128, so it takes one varint byte, hence each 1 +. For a PlantId of
      // "abc" that adds 1 tag byte, 1 length byte and 3 characters, 5 in total.
      int size = 0;
      if (clientInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientInfo);
      }
      if (PlantId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
      }
      if (DeviceTag.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceTag);
      }
      if (DeviceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
      }
      if (gatewayId_ != null) {
        // The codec counts its own tag, so there is no 1 + here.
        size += _single_gatewayId_codec.CalculateSizeWithTag(GatewayId);
      }
      if (DeviceFirmwareVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DeviceFirmwareVersion);
      }
      if (GatewayFirmwareVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GatewayFirmwareVersion);
      }
      if (DeviceSerialNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceSerialNumber);
      }
      if (UnitOfMeasure != global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure.Unknown) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) UnitOfMeasure);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SetUnitOfMeasureCommandRequest other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // ClientInfo is merged into the existing instance, which is created first if needed, so
      // fields set only on this side survive.
      if (other.clientInfo_ != null) {
        if (clientInfo_ == null) {
          ClientInfo = new global::PelraRio.Grpc.Common.Model.V1.ClientInfo();
        }
        ClientInfo.MergeFrom(other.ClientInfo);
      }
      // Scalars copy only when the source value is not the default, so a source cannot reset a
      // field. With this PlantId "p1" and the other's "", PlantId stays "p1".
      if (other.PlantId.Length != 0) {
        PlantId = other.PlantId;
      }
      if (other.DeviceTag.Length != 0) {
        DeviceTag = other.DeviceTag;
      }
      if (other.DeviceId.Length != 0) {
        DeviceId = other.DeviceId;
      }
      if (other.gatewayId_ != null) {
        // A present source GatewayId replaces the current one unless it is empty and this one is
        // already set. An empty source only fills an absent target.
        if (gatewayId_ == null || other.GatewayId != "") {
          GatewayId = other.GatewayId;
        }
      }
      if (other.DeviceFirmwareVersion != 0) {
        DeviceFirmwareVersion = other.DeviceFirmwareVersion;
      }
      if (other.GatewayFirmwareVersion != 0) {
        GatewayFirmwareVersion = other.GatewayFirmwareVersion;
      }
      if (other.DeviceSerialNumber.Length != 0) {
        DeviceSerialNumber = other.DeviceSerialNumber;
      }
      if (other.UnitOfMeasure != global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure.Unknown) {
        UnitOfMeasure = other.UnitOfMeasure;
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom with the stream's buffer.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field seen twice is handled
      // twice, so later scalar values overwrite earlier ones.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags with no case are stored as unknown fields instead of failing. This includes a
            // known field number arriving with another wire type, since the tag holds both.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated ClientInfo merges into the instance already read instead of replacing it.
            if (clientInfo_ == null) {
              ClientInfo = new global::PelraRio.Grpc.Common.Model.V1.ClientInfo();
            }
            input.ReadMessage(ClientInfo);
            break;
          }
          case 18: {
            PlantId = input.ReadString();
            break;
          }
          case 26: {
            DeviceTag = input.ReadString();
            break;
          }
          case 34: {
            DeviceId = input.ReadString();
            break;
          }
          case 42: {
            string value = _single_gatewayId_codec.Read(ref input);
            // Follows the MergeFrom rule: an empty value read from the wire overwrites only when
            // no GatewayId is set yet.
            if (gatewayId_ == null || value != "") {
              GatewayId = value;
            }
            break;
          }
          case 48: {
            DeviceFirmwareVersion = input.ReadInt32();
            break;
          }
          case 56: {
            GatewayFirmwareVersion = input.ReadInt32();
            break;
          }
          case 66: {
            DeviceSerialNumber = input.ReadString();
            break;
          }
          case 72: {
            // ReadEnum returns any int, and the cast keeps it even when no enum member matches;
            // IsValid later rejects such values.
            UnitOfMeasure = (global::PelraRio.Grpc.Common.Model.V1.UnitOfMeasure) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
#endregion
}

#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021, 8981
