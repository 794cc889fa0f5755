#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PelraRio.Grpc.Common.Model.V1 {
  #region Messages

  /// <summary>
  /// Contains all relevant messages for notifications against plants to UI application
  /// 
  /// Plant Status Message sent from Notification service to inform about that a specific plant's(X) some device has changed
  /// That message, also contains rest of the devices which belongs to plant. So UI may update all its devices
  /// Sent By       Notification Service
  /// </summary>
  public sealed class PlantStatusResponse : pb::IMessage<PlantStatusResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser; its factory lambda gives each parse a fresh empty instance, so
    /// parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<PlantStatusResponse> _parser = new pb::MessageParser<PlantStatusResponse>(() => new PlantStatusResponse());
    /// <summary>
    /// Stays null until an unrecognised tag is parsed or merged, which is why the hash, write and
    /// size code check it for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PlantStatusResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 in the file descriptor's message list; it has to match this message's position in
      // the schema, or reflection and JSON formatting would describe the wrong type.
      get { return global::PelraRio.Grpc.Common.Model.V1.NotificationChannelMessagesReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlantStatusResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlantStatusResponse(PlantStatusResponse other) : this() {
      // The copy constructor copies strings and enums directly because they are immutable. It
      // clones the nested plant and the three lists, so editing the copy's collections does not
      // change the source's lists.
      plantId_ = other.plantId_;
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      // A null plant stays null in the copy, which keeps the "plant present" check used by write,
      // size and hash the same in both objects.
      plant_ = other.plant_ != null ? other.plant_.Clone() : null;
      yeslyDeviceUpdates_ = other.yeslyDeviceUpdates_.Clone();
      blissDeviceUpdates_ = other.blissDeviceUpdates_.Clone();
      connectedGateways_ = other.connectedGateways_.Clone();
      responseType_ = other.responseType_;
      statusType_ = other.statusType_;
      // Unknown fields are cloned too, so a cloned message re-serialises the same bytes as its
      // source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlantStatusResponse Clone() {
      return new PlantStatusResponse(this);
    }

    /// <summary>Field number for the "plantId" field.</summary>
    public const int PlantIdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, not null, so the Length checks in write, size, hash and merge
    /// never need a null guard.
    /// </summary>
    private string plantId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PlantId {
      get { return plantId_; }
      set {
        // CheckNotNull throws ArgumentNullException, so a caller can clear the id only by
        // assigning "", never null.
        plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "requestResult" field.</summary>
    public const int RequestResultFieldNumber = 2;
    /// <summary>
    /// Enum value 0 is the proto3 default and is never put on the wire, so a receiver cannot tell
    /// an explicit 0 from an unset field.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "failReason" field.</summary>
    public const int FailReasonFieldNumber = 3;
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    /// <summary>Field number for the "plant" field.</summary>
    public const int PlantFieldNumber = 4;
    /// <summary>
    /// Null means "no plant". Unlike the scalar fields, this one can tell absence from an empty
    /// PlantVersions, and an empty but non-null plant is still written as a zero-length submessage.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.PlantVersions plant_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.PlantVersions Plant {
      get { return plant_; }
      set {
        plant_ = value;
      }
    }

    /// <summary>Field number for the "yeslyDeviceUpdates" field.</summary>
    public const int YeslyDeviceUpdatesFieldNumber = 5;
    /// <summary>
    /// 42 is the wire tag for field 5 with length-delimited wire type 2: (5 &lt;&lt; 3) | 2 = 42.
    /// Each update is written as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.YeslyDeviceUpdate> _repeated_yeslyDeviceUpdates_codec
        = pb::FieldCodec.ForMessage(42, global::PelraRio.Grpc.Common.Model.V1.YeslyDeviceUpdate.Parser);
    /// <summary>
    /// Read-only and created at construction, so the property never returns null. Callers change
    /// its contents in place instead of replacing the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.YeslyDeviceUpdate> yeslyDeviceUpdates_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.YeslyDeviceUpdate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.YeslyDeviceUpdate> YeslyDeviceUpdates {
      get { return yeslyDeviceUpdates_; }
    }

    /// <summary>Field number for the "blissDeviceUpdates" field.</summary>
    public const int BlissDeviceUpdatesFieldNumber = 6;
    /// <summary>
    /// 50 = (6 &lt;&lt; 3) | 2, the length-delimited tag for field 6, with each BlissDevice parsed
    /// by its own Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.BlissDevice> _repeated_blissDeviceUpdates_codec
        = pb::FieldCodec.ForMessage(50, global::PelraRio.Grpc.Common.Model.V1.BlissDevice.Parser);
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.BlissDevice> blissDeviceUpdates_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.BlissDevice>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.BlissDevice> BlissDeviceUpdates {
      get { return blissDeviceUpdates_; }
    }

    /// <summary>Field number for the "connectedGateways" field.</summary>
    public const int ConnectedGatewaysFieldNumber = 7;
    /// <summary>
    /// 58 = (7 &lt;&lt; 3) | 2. Each gateway string is its own tagged entry, so an empty string
    /// inside the list is still written, unlike the scalar PlantId.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_connectedGateways_codec
        = pb::FieldCodec.ForString(58);
    private readonly pbc::RepeatedField<string> connectedGateways_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> ConnectedGateways {
      get { return connectedGateways_; }
    }

    /// <summary>Field number for the "responseType" field.</summary>
    public const int ResponseTypeFieldNumber = 8;
    private global::PelraRio.Grpc.Common.Model.V1.NotificationResponseType responseType_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.NotificationResponseType ResponseType {
      get { return responseType_; }
      set {
        responseType_ = value;
      }
    }

    /// <summary>Field number for the "statusType" field.</summary>
    public const int StatusTypeFieldNumber = 9;
    /// <summary>
    /// A plain int, not an enum, so no cast is applied on read or write. Zero is treated as unset
    /// like the other scalars.
    /// </summary>
    private int statusType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int StatusType {
      get { return statusType_; }
      set {
        statusType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PlantStatusResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PlantStatusResponse other) {
      // Null gives false and the same reference gives true, before any field is compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order and the first mismatch returns false. String
      // comparison here is ordinal and by value.
      if (PlantId != other.PlantId) return false;
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      // object.Equals handles both-null as equal and one-null as unequal before it defers to
      // PlantVersions.Equals.
      if (!object.Equals(Plant, other.Plant)) return false;
      // RepeatedField equality is element by element in order, so the same updates in a different
      // order make the messages unequal.
      if(!yeslyDeviceUpdates_.Equals(other.yeslyDeviceUpdates_)) return false;
      if(!blissDeviceUpdates_.Equals(other.blissDeviceUpdates_)) return false;
      if(!connectedGateways_.Equals(other.connectedGateways_)) return false;
      if (ResponseType != other.ResponseType) return false;
      if (StatusType != other.StatusType) return false;
      // Equal known fields are not enough; two messages that carry different unrecognised data
      // still compare as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // XOR hashing from a seed of 1. Default-valued fields are skipped, just as they are in
      // serialisation.
      int hash = 1;
      // An empty PlantId adds nothing, so a message with PlantId "" hashes the same as a fresh
      // instance, which is consistent with Equals.
      if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
      if (RequestResult != 0) hash ^= RequestResult.GetHashCode();
      if (FailReason != 0) hash ^= FailReason.GetHashCode();
      if (plant_ != null) hash ^= Plant.GetHashCode();
      // The lists are always mixed in. An empty RepeatedField still adds its own fixed hash, which
      // is the same for every empty list.
      hash ^= yeslyDeviceUpdates_.GetHashCode();
      hash ^= blissDeviceUpdates_.GetHashCode();
      hash ^= connectedGateways_.GetHashCode();
      if (ResponseType != 0) hash ^= ResponseType.GetHashCode();
      if (StatusType != 0) hash ^= StatusType.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Gives diagnostic JSON, which is handy in logs. It is not for wire exchange, because it is
      // not the binary format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo below through the buffer interface, so that method is the one
      // place to change the binary output.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 default skipping: an empty id writes no bytes at all. 10 = (1 << 3) | 2,
      // length-delimited field 1.
      if (PlantId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PlantId);
      }
      // 16 = (2 << 3) | 0, varint field 2. 24 below is field 3, and each enum is written as its
      // int value.
      if (RequestResult != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) FailReason);
      }
      if (plant_ != null) {
        // 34 = (4 << 3) | 2. WriteMessage writes a length prefix before the nested plant bytes.
        output.WriteRawTag(34);
        output.WriteMessage(Plant);
      }
      // Each list writes its own tag and value for every element, and an empty list writes
      // nothing. The codecs carry the tags 42, 50 and 58.
      yeslyDeviceUpdates_.WriteTo(ref output, _repeated_yeslyDeviceUpdates_codec);
      blissDeviceUpdates_.WriteTo(ref output, _repeated_blissDeviceUpdates_codec);
      connectedGateways_.WriteTo(ref output, _repeated_connectedGateways_codec);
      if (ResponseType != 0) {
        // 64 = (8 << 3) | 0, and 72 below = (9 << 3) | 0, both varints.
        output.WriteRawTag(64);
        output.WriteEnum((int) ResponseType);
      }
      if (StatusType != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(StatusType);
      }
      // Unknown fields come last, after all known ones. That matches how they were collected, and
      // the parsing loop accepts fields in any order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each "1 +" is the one-byte tag, enough for field numbers up to 15. For example, PlantId
      // "abc" costs 1 tag + 1 length byte + 3 chars = 5 bytes.
      int size = 0;
      if (PlantId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
      }
      if (RequestResult != 0) {
        // A negative enum value is encoded as a ten-byte varint, so this size can be larger than
        // the enum's small positive range suggests.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (plant_ != null) {
        // ComputeMessageSize includes the nested message's length prefix as well as its body; the
        // extra 1 is the tag byte 34.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Plant);
      }
      // List sizes include a tag per element. Two gateway ids "g1" and "g2" cost 2 × (1 + 1 + 2) =
      // 8 bytes.
      size += yeslyDeviceUpdates_.CalculateSize(_repeated_yeslyDeviceUpdates_codec);
      size += blissDeviceUpdates_.CalculateSize(_repeated_blissDeviceUpdates_codec);
      size += connectedGateways_.CalculateSize(_repeated_connectedGateways_codec);
      if (ResponseType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResponseType);
      }
      if (StatusType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StatusType);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PlantStatusResponse other) {
      // Merging null is a no-op, not an error.
      if (other == null) {
        return;
      }
      // Proto3 merge: a scalar is overwritten only when the source holds a non-default value, so
      // merging in PlantId "" or status 0 keeps the current value.
      if (other.PlantId.Length != 0) {
        PlantId = other.PlantId;
      }
      if (other.RequestResult != 0) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != 0) {
        FailReason = other.FailReason;
      }
      // The nested plant merges field by field instead of being replaced. A new PlantVersions is
      // created first when this side has none.
      if (other.plant_ != null) {
        if (plant_ == null) {
          Plant = new global::PelraRio.Grpc.Common.Model.V1.PlantVersions();
        }
        Plant.MergeFrom(other.Plant);
      }
      // Lists are appended, not replaced, so merging the same message twice duplicates every
      // device update and gateway id.
      yeslyDeviceUpdates_.Add(other.yeslyDeviceUpdates_);
      blissDeviceUpdates_.Add(other.blissDeviceUpdates_);
      connectedGateways_.Add(other.connectedGateways_);
      if (other.ResponseType != 0) {
        ResponseType = other.ResponseType;
      }
      if (other.StatusType != 0) {
        StatusType = other.StatusType;
      }
      // Unknown fields from both sides are combined, so neither side's unrecognised data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parsing goes through ReadRawMessage into InternalMergeFrom, so reading into an already
      // populated instance merges instead of resetting.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the current message or buffer, which ends the loop. Fields
      // may arrive in any order and may repeat.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field sent with an unexpected wire type,
            // is kept whole instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When the same scalar appears twice on the wire, the last value wins.
            PlantId = input.ReadString();
            break;
          }
          case 16: {
            // The raw int is cast without a range check, so values this side does not define are
            // kept as numeric enum values.
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 24: {
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
          // A repeated plant field on the wire merges into the same PlantVersions instead of
          // replacing it, which matches MergeFrom.
          case 34: {
            if (plant_ == null) {
              Plant = new global::PelraRio.Grpc.Common.Model.V1.PlantVersions();
            }
            input.ReadMessage(Plant);
            break;
          }
          case 42: {
            // Each occurrence of tag 42 adds one parsed YeslyDeviceUpdate to the end of the list,
            // so wire order becomes list order.
            yeslyDeviceUpdates_.AddEntriesFrom(ref input, _repeated_yeslyDeviceUpdates_codec);
            break;
          }
          case 50: {
            blissDeviceUpdates_.AddEntriesFrom(ref input, _repeated_blissDeviceUpdates_codec);
            break;
          }
          case 58: {
            // Each tag 58 adds one gateway string. A list split across several places in the
            // stream ends up concatenated.
            connectedGateways_.AddEntriesFrom(ref input, _repeated_connectedGateways_codec);
            break;
          }
          case 64: {
            ResponseType = (global::PelraRio.Grpc.Common.Model.V1.NotificationResponseType) input.ReadEnum();
            break;
          }
          case 72: {
            // Read as a signed varint, so a negative StatusType decodes back to the same negative
            // int.
            StatusType = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Yesly device on notifcations - Used by  Notificaiton Service
  /// </summary>
  public sealed class YeslyDeviceUpdate : pb::IMessage<YeslyDeviceUpdate>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser used by PlantStatusResponse's repeated-field codec to build each device
    /// update.
    /// </summary>
    private static readonly pb::MessageParser<YeslyDeviceUpdate> _parser = new pb::MessageParser<YeslyDeviceUpdate>(() => new YeslyDeviceUpdate());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<YeslyDeviceUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 in the same file descriptor, right after PlantStatusResponse.
      get { return global::PelraRio.Grpc.Common.Model.V1.NotificationChannelMessagesReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public YeslyDeviceUpdate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public YeslyDeviceUpdate(YeslyDeviceUpdate other) : this() {
      deviceId_ = other.deviceId_;
      // DeviceTag and ChannelValue are copied through their setters, which accept null, so
      // "absent" carries over to the copy as null.
      DeviceTag = other.DeviceTag;
      ch1Status_ = other.ch1Status_;
      ch2Status_ = other.ch2Status_;
      ChannelValue = other.ChannelValue;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public YeslyDeviceUpdate Clone() {
      return new YeslyDeviceUpdate(this);
    }

    /// <summary>Field number for the "deviceId" field.</summary>
    public const int DeviceIdFieldNumber = 1;
    /// <summary>
    /// The empty-string default lets the Length checks skip an empty id on write, size and hash
    /// without a null guard.
    /// </summary>
    private string deviceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "deviceTag" field.</summary>
    public const int DeviceTagFieldNumber = 2;
    /// <summary>
    /// A wrapper codec for field 2 with tag 18 = (2 &lt;&lt; 3) | 2. The value travels as its own
    /// nested message, so null (absent) and "" (present but empty) stay distinct on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_deviceTag_codec = pb::FieldCodec.ForClassWrapper<string>(18);
    /// <summary>
    /// Null means the tag is absent; the setter has no null check, unlike DeviceId.
    /// </summary>
    private string deviceTag_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeviceTag {
      get { return deviceTag_; }
      set {
        deviceTag_ = value;
      }
    }

    /// <summary>Field number for the "ch1Status" field.</summary>
    public const int Ch1StatusFieldNumber = 3;
    /// <summary>
    /// The two channel statuses share one enum type and the usual rule: 0 is never written.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.DeviceStatus ch1Status_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.DeviceStatus Ch1Status {
      get { return ch1Status_; }
      set {
        ch1Status_ = value;
      }
    }

    /// <summary>Field number for the "ch2Status" field.</summary>
    public const int Ch2StatusFieldNumber = 4;
    private global::PelraRio.Grpc.Common.Model.V1.DeviceStatus ch2Status_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.DeviceStatus Ch2Status {
      get { return ch2Status_; }
      set {
        ch2Status_ = value;
      }
    }

    /// <summary>Field number for the "channelValue" field.</summary>
    public const int ChannelValueFieldNumber = 5;
    /// <summary>
    /// An int wrapper codec with tag 42 = (5 &lt;&lt; 3) | 2. It encodes the optional int as a
    /// nested message, so a present 0 is sent, unlike a plain int field.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_channelValue_codec = pb::FieldCodec.ForStructWrapper<int>(42);
    /// <summary>
    /// Null means no channel value. Zero is a real, present value.
    /// </summary>
    private int? channelValue_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? ChannelValue {
      get { return channelValue_; }
      set {
        channelValue_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as YeslyDeviceUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(YeslyDeviceUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DeviceId != other.DeviceId) return false;
      if (DeviceTag != other.DeviceTag) return false;
      if (Ch1Status != other.Ch1Status) return false;
      if (Ch2Status != other.Ch2Status) return false;
      // A nullable comparison: null equals only null, and null never equals 0.
      if (ChannelValue != other.ChannelValue) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
      // Presence is tested on the backing field, so an empty but present tag still changes the
      // hash while a null tag does not.
      if (deviceTag_ != null) hash ^= DeviceTag.GetHashCode();
      if (Ch1Status != 0) hash ^= Ch1Status.GetHashCode();
      if (Ch2Status != 0) hash ^= Ch2Status.GetHashCode();
      // A present ChannelValue of 0 still changes the hash, because presence, not the value,
      // decides whether it is mixed in.
      if (channelValue_ != null) hash ^= ChannelValue.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DeviceId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(DeviceId);
      }
      if (deviceTag_ != null) {
        // The codec writes the tag, the wrapper's length and the inner string. A present ""
        // therefore still produces bytes, unlike the plain DeviceId.
        _single_deviceTag_codec.WriteTagAndValue(ref output, DeviceTag);
      }
      if (Ch1Status != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) Ch1Status);
      }
      if (Ch2Status != 0) {
        output.WriteRawTag(32);
        output.WriteEnum((int) Ch2Status);
      }
      if (channelValue_ != null) {
        // Written whenever present, even when 0, so receivers can tell 0 from "no value".
        _single_channelValue_codec.WriteTagAndValue(ref output, ChannelValue);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DeviceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
      }
      if (deviceTag_ != null) {
        // The size includes the tag, the wrapper's length prefix and the inner value, matching
        // what WriteTagAndValue emits.
        size += _single_deviceTag_codec.CalculateSizeWithTag(DeviceTag);
      }
      if (Ch1Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Ch1Status);
      }
      if (Ch2Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Ch2Status);
      }
      if (channelValue_ != null) {
        size += _single_channelValue_codec.CalculateSizeWithTag(ChannelValue);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(YeslyDeviceUpdate other) {
      if (other == null) {
        return;
      }
      if (other.DeviceId.Length != 0) {
        DeviceId = other.DeviceId;
      }
      if (other.deviceTag_ != null) {
        // Merge rule for wrappers: adopt the incoming tag when this side has none, or when the
        // incoming tag is non-empty. So "x" merged with "" keeps "x", and null merged with ""
        // becomes "".
        if (deviceTag_ == null || other.DeviceTag != "") {
          DeviceTag = other.DeviceTag;
        }
      }
      if (other.Ch1Status != 0) {
        Ch1Status = other.Ch1Status;
      }
      if (other.Ch2Status != 0) {
        Ch2Status = other.Ch2Status;
      }
      if (other.channelValue_ != null) {
        // Same rule for the int wrapper: an incoming 0 replaces only a null value. For example,
        // existing 7 merged with 0 stays 7, and existing null merged with 0 becomes 0.
        if (channelValue_ == null || other.ChannelValue != 0) {
          ChannelValue = other.ChannelValue;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGenerated, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            DeviceId = input.ReadString();
            break;
          }
          case 18: {
            // The codec reads the whole wrapper submessage and returns its inner string.
            string value = _single_deviceTag_codec.Read(ref input);
            // Parsing follows the same presence rule as MergeFrom, so a repeated tag 18 carrying
            // "" does not erase a tag that was read earlier.
            if (deviceTag_ == null || value != "") {
              DeviceTag = value;
            }
            break;
          }
          case 24: {
            Ch1Status = (global::PelraRio.Grpc.Common.Model.V1.DeviceStatus) input.ReadEnum();
            break;
          }
          case 32: {
            Ch2Status = (global::PelraRio.Grpc.Common.Model.V1.DeviceStatus) input.ReadEnum();
            break;
          }
          // In this class, tag 42 is the ChannelValue wrapper. In PlantStatusResponse, the same
          // number means a Yesly update, because each message has its own switch.
          case 42: {
            int? value = _single_channelValue_codec.Read(ref input);
            // A later wrapper holding 0 does not overwrite an earlier non-null value. A first-seen
            // 0 is still stored, so presence is kept.
            if (channelValue_ == null || value != 0) {
              ChannelValue = value;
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
