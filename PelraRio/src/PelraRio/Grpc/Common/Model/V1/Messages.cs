/*
 * Defines three Protocol Buffers message classes: a request that carries client info, plant
 * versions, a plant id and a time zone, and two replies that each hold a request result and a fail
 * reason. Each class follows the same cycle: the static Parser creates an empty instance, and
 * binary input fills it through InternalMergeFrom. InternalWriteTo and CalculateSize walk the same
 * fields in the same order, so the size computed ahead of time matches the bytes written. Fields
 * that hold their default value are skipped on the wire. Tags the class does not recognise are
 * kept in _unknownFields so they survive a read–write round trip.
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
  /// Request to change a plant's time zone; besides the protobuf contract it implements IsValid,
  /// which callers can use to reject incomplete input before acting on it.
  /// </summary>
  public sealed class SetPlantTimezoneRequest : pb::IMessage<SetPlantTimezoneRequest>
      , pb::IBufferMessage
  , IPlantRequest, IEntityWithClientInfo, IRequestValidable {
    /// <summary>
    /// Passes only when both sub-messages are present, PlantId is not empty and Timezone has at
    /// least one non-whitespace character, so "   " fails just as "" does.
    /// </summary>
    public bool IsValid() => ClientInfo != null && PlantVersions != null && !string.IsNullOrEmpty(PlantId) && !string.IsNullOrWhiteSpace(Timezone);
        /// <summary>
        /// Shared by every parse; its factory gives each parse a fresh, empty instance to merge
        /// bytes into.
        /// </summary>
        private static readonly pb::MessageParser<SetPlantTimezoneRequest> _parser = new pb::MessageParser<SetPlantTimezoneRequest>(() => new SetPlantTimezoneRequest());
        /// <summary>
        /// Stays null until a tag outside fields 1–4 is read; every use below checks for null or
        /// goes through UnknownFieldSet helpers.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "client_info" field.</summary>
    public const int ClientInfoFieldNumber = 1;
    private global::PelraRio.Grpc.Common.Model.V1.ClientInfo clientInfo_;

    /// <summary>Field number for the "plant_versions" field.</summary>
    public const int PlantVersionsFieldNumber = 2;
    private global::PelraRio.Grpc.Common.Model.V1.PlantVersions plantVersions_;

    /// <summary>Field number for the "plant_id" field.</summary>
    public const int PlantIdFieldNumber = 3;
    /// <summary>
    /// Starts as an empty string, not null; the setter rejects null and parsing yields strings, so
    /// the Length checks below always have a string to test.
    /// </summary>
    private string plantId_ = "";

    /// <summary>Field number for the "timezone" field.</summary>
    public const int TimezoneFieldNumber = 4;
    private string timezone_ = "";

    public SetPlantTimezoneRequest() {
    }

    /// <summary>
    /// Deep copy: sub-messages are cloned so that changing the copy's ClientInfo or PlantVersions
    /// leaves the source untouched, while strings can be shared because they are immutable.
    /// </summary>
    public SetPlantTimezoneRequest(SetPlantTimezoneRequest other) : this() {
      clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
      plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
      plantId_ = other.plantId_;
      timezone_ = other.timezone_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SetPlantTimezoneRequest Clone() {
      return new SetPlantTimezoneRequest(this);
    }

    public ClientInfo ClientInfo {
      get { return clientInfo_; }
      set {
        clientInfo_ = value;
      }
    }

    public PlantVersions PlantVersions {
      get { return plantVersions_; }
      set {
        plantVersions_ = value;
      }
    }

    public string PlantId {
      get { return plantId_; }
      set {
        // Throws ArgumentNullException on null; an empty string is how the field is cleared.
        plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string Timezone {
      get { return timezone_; }
      set {
        timezone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public static pb::MessageParser<SetPlantTimezoneRequest> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message by its position in the descriptor file's message list, so the index
      // must follow the order in which the messages are declared there.
      get { return global::PelraRio.Grpc.Common.Model.V1.PlantEditMessagesReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public override bool Equals(object other) {
      return Equals(other as SetPlantTimezoneRequest);
    }

    /// <summary>
    /// Compares field by field and also compares retained unknown fields, so two messages with
    /// equal known fields but different unknown data are not equal.
    /// </summary>
    public bool Equals(SetPlantTimezoneRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
      if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
      if (PlantId != other.PlantId) return false;
      if (Timezone != other.Timezone) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs the hashes of non-default fields onto a seed of 1; a message with every field at its
    /// default hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
      if (plantVersions_ != null) hash ^= PlantVersions.GetHashCode();
      if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
      if (Timezone.Length != 0) hash ^= Timezone.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Each tag byte is (field number &lt;&lt; 3) | wire type 2, meaning length-delimited: 10, 18,
    /// 26 and 34 for fields 1–4. Null sub-messages and empty strings are left out entirely.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (clientInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(ClientInfo);
      }
      if (plantVersions_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(PlantVersions);
      }
      if (PlantId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(PlantId);
      }
      if (Timezone.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Timezone);
      }
      // Unknown fields go last, re-emitting whatever was read but not understood.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must add up exactly what InternalWriteTo emits. Every tag here takes one byte, and a string
    /// adds its length prefix plus its UTF-8 bytes: Timezone "UTC" gives 1 + 1 + 3 = 5 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (clientInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientInfo);
      }
      if (plantVersions_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlantVersions);
      }
      if (PlantId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
      }
      if (Timezone.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timezone);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges rather than replaces: present sub-messages merge into existing ones (created first if
    /// absent), and only non-empty strings overwrite. Because of that, merging from a message with
    /// an empty Timezone keeps the current value.
    /// </summary>
    public void MergeFrom(SetPlantTimezoneRequest other) {
      if (other == null) {
        return;
      }
      if (other.clientInfo_ != null) {
        if (clientInfo_ == null) {
          ClientInfo = new global::PelraRio.Grpc.Common.Model.V1.ClientInfo();
        }
        ClientInfo.MergeFrom(other.ClientInfo);
      }
      if (other.plantVersions_ != null) {
        if (plantVersions_ == null) {
          PlantVersions = new global::PelraRio.Grpc.Common.Model.V1.PlantVersions();
        }
        PlantVersions.MergeFrom(other.PlantVersions);
      }
      if (other.PlantId.Length != 0) {
        PlantId = other.PlantId;
      }
      if (other.Timezone.Length != 0) {
        Timezone = other.Timezone;
      }
      // Combines both sets of unknown fields, so nothing read into either message is dropped.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which marks the end of the input; fields may arrive in
    /// any order.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag, including a known field number sent with a different wire
            // type, is stored instead of rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            if (clientInfo_ == null) {
              ClientInfo = new global::PelraRio.Grpc.Common.Model.V1.ClientInfo();
            }
            // If field 1 appears more than once, later occurrences merge into the same ClientInfo
            // instance instead of replacing it.
            input.ReadMessage(ClientInfo);
            break;
          }
          case 18: {
            if (plantVersions_ == null) {
              PlantVersions = new global::PelraRio.Grpc.Common.Model.V1.PlantVersions();
            }
            input.ReadMessage(PlantVersions);
            break;
          }
          case 26: {
            // A repeated string field simply overwrites, so the last occurrence wins.
            PlantId = input.ReadString();
            break;
          }
          case 34: {
            Timezone = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Reply to a delete request: RequestResult reports the outcome and FailReason gives the cause.
  /// </summary>
  public sealed class DeletePlantResponse : pb::IMessage<DeletePlantResponse>
      , pb::IBufferMessage
      , IResponse {
    private static readonly pb::MessageParser<DeletePlantResponse> _parser = new pb::MessageParser<DeletePlantResponse>(() => new DeletePlantResponse());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "request_result" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// Success is the initial value and is treated as the default: it is never written, and a reply
    /// with no field 1 on the wire reads back as Success.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success;

    /// <summary>Field number for the "fail_reason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    /// <summary>
    /// UnknownFailReason is likewise the unwritten default for field 2.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason;

    public DeletePlantResponse() {
    }

    /// <summary>
    /// Both fields are enums, so copying them by value is a full copy.
    /// </summary>
    public DeletePlantResponse(DeletePlantResponse other) : this() {
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public DeletePlantResponse Clone() {
      return new DeletePlantResponse(this);
    }

    public RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    public FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    public static pb::MessageParser<DeletePlantResponse> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 9 in the same descriptor file's message list.
      get { return global::PelraRio.Grpc.Common.Model.V1.PlantEditMessagesReflection.Descriptor.MessageTypes[9]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public override bool Equals(object other) {
      return Equals(other as DeletePlantResponse);
    }

    public bool Equals(DeletePlantResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // Only non-default values join the hash, which keeps it in step with Equals over the written
      // form.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Tags 8 and 16 are fields 1 and 2 with wire type 0 (varint). A reply holding Success and
    /// UnknownFailReason, with no unknown fields, writes no bytes at all.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Example: with RequestResult at Success and FailReason at a value whose number fits in one
    /// varint byte, the size is 1 tag byte + 1 value byte = 2.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Only non-default values overwrite. Merging a Success reply into one that holds a failure
    /// result leaves the failure result in place, because Success is never copied.
    /// </summary>
    public void MergeFrom(DeletePlantResponse other) {
      if (other == null) {
        return;
      }
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        FailReason = other.FailReason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The read integer is cast without a range check, so a number outside the enum's
            // declared members is kept as is rather than rejected.
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Reply to a rename request, with the same two fields, defaults and wire layout as
  /// DeletePlantResponse.
  /// </summary>
  public sealed class RenamePlantResponse : pb::IMessage<RenamePlantResponse>
      , pb::IBufferMessage
      , IResponse {
    private static readonly pb::MessageParser<RenamePlantResponse> _parser = new pb::MessageParser<RenamePlantResponse>(() => new RenamePlantResponse());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "request_result" field.</summary>
    public const int RequestResultFieldNumber = 1;
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success;

    /// <summary>Field number for the "fail_reason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason;

    public RenamePlantResponse() {
    }

    /// <summary>
    /// Copying the enum fields by value is a full copy; only the unknown fields need cloning.
    /// </summary>
    public RenamePlantResponse(RenamePlantResponse other) : this() {
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public RenamePlantResponse Clone() {
      return new RenamePlantResponse(this);
    }

    public RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    public FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    public static pb::MessageParser<RenamePlantResponse> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 1 in the descriptor file's message list; it differs from DeletePlantResponse only
      // in this lookup.
      get { return global::PelraRio.Grpc.Common.Model.V1.PlantEditMessagesReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public override bool Equals(object other) {
      return Equals(other as RenamePlantResponse);
    }

    /// <summary>
    /// Equal only when both enum values and any retained unknown fields match.
    /// </summary>
    public bool Equals(RenamePlantResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Same rule as the delete reply: Success and UnknownFailReason are omitted, and the tags are 8
    /// and 16.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Returns 0 for a reply left at its defaults with no unknown fields, matching the empty output
    /// above.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// As with the delete reply, a default value in the other message never overwrites a value
    /// already set here.
    /// </summary>
    public void MergeFrom(RenamePlantResponse other) {
      if (other == null) {
        return;
      }
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        FailReason = other.FailReason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads until tag 0; unrecognised tags are kept, and a repeated enum field ends with its last
    /// value.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Out-of-range numbers survive the cast, so code that switches on RequestResult may
            // see values outside the declared members.
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
