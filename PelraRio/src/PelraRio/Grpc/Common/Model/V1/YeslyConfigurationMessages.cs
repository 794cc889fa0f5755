/*
 * Four response messages, each carrying a request result and a failure reason as two enum fields,
 * convert between objects and the protobuf binary wire format. Writing runs from WriteTo through
 * the output stream's buffer path into InternalWriteTo, which emits only fields that differ from
 * None. CalculateSize must count exactly those same bytes. Reading runs from Parser or MergeFrom
 * into InternalMergeFrom, which reads tags until the input ends and keeps unrecognised fields so
 * they are written back unchanged. Equality, hashing, cloning and merging all treat the two enums
 * plus the kept unknown fields as the whole state of a message.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace PelraRio.Grpc.Common.Model.V1 {

  /// <summary>
  ///Response of an ClearClients request. 
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class ClearClientsResponse : IResponse, pb::IMessage<ClearClientsResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// All parses through Parser share this one instance, and its factory gives each parse a fresh,
    /// empty message, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<ClearClientsResponse> _parser = new pb::MessageParser<ClearClientsResponse>(() => new ClearClientsResponse());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not handle. It stays null until
    /// one arrives, and it is written back after the known fields so those bytes survive a
    /// read-and-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ClearClientsResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this type at position 43 in the YeslyConfigurationMessagesReflection descriptor's
      // message list. The index must follow the order in which messages appear there, or
      // reflection and JSON formatting would describe the wrong type.
      get { return global::PelraRio.Grpc.Common.Model.V1.YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[43]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Routes the interface property to the static descriptor, so instance and type report the
      // same descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClearClientsResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClearClientsResponse(ClearClientsResponse other) : this() {
      // The enums copy by value, and the unknown field set is cloned rather than shared, so later
      // merges into the copy leave the source untouched.
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClearClientsResponse Clone() {
      // Clone relies entirely on the copy constructor, so any field added to the message must also
      // be copied there or clones will drop it.
      return new ClearClientsResponse(this);
    }

    /// <summary>Field number for the "RequestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// Defaults to None, which also counts as absent: a None value is never written, sized or
    /// hashed, and it never overwrites during a merge.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        // The setter does no range check, so an integer with no named enum member is stored as
        // given.
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "FailReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    /// <summary>
    /// Starts at None and is left out of the output while it stays None. A reader therefore cannot
    /// tell an explicit None from a field that was never sent.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any argument that is not a ClearClientsResponse becomes null through the as cast, even
      // another response type with identical fields, so it compares unequal.
      return Equals(other as ClearClientsResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ClearClientsResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance returns true at once, without comparing any fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      // Unknown fields take part in equality. Two messages with the same result and reason still
      // differ if only one of them kept an extra unrecognised field from the wire.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-None fields. A message with both fields None and no
      // unknown fields therefore always hashes to 1, and equal messages hash alike because this
      // method reads the same state as Equals.
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON text for logging and debugging through the library's diagnostic formatter.
      // It is not the wire encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Passes the message to the stream, which calls InternalWriteTo below through
      // IBufferMessage.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        // Raw tag 8 is field number 1 shifted left three bits, combined with wire type 0 (varint):
        // (1 << 3) | 0 = 8. It must agree with the case 8 branch in InternalMergeFrom.
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        // Tag 16 is field 2 as a varint: (2 << 3) | 0 = 16.
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (_unknownFields != null) {
        // Kept unknown fields are appended after the known fields, in the bytes they were read as.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        // Each present field costs one tag byte plus the varint length of its value. RequestResult
        // 3 costs 1 + 1 = 2 bytes and 200 costs 1 + 2 = 3. A negative value is sign-extended to
        // ten varint bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Must equal the byte count that InternalWriteTo produces, because the library sizes buffers
      // and length prefixes from this number. The conditions in the two methods must therefore
      // change together.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ClearClientsResponse other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-None values overwrite, so a merge can set a field but never reset it to None. For
      // example, merging {Result 2, Reason None} into {Result 1, Reason 4} gives {Result 2, Reason
      // 4}.
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        FailReason = other.FailReason;
      }
      // The source's unknown fields are combined with this message's set rather than replacing it.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the stream's buffer path into InternalMergeFrom. Values already held are
      // overwritten only by fields that are present in the input.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 means the input is used up and ends the loop. Fields are handled in the order
      // they arrive, so when a tag repeats, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 8 or 16 is stored rather than dropped. This includes field 1 or 2
            // sent with a different wire type. Stored fields are written back out later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The integer read is cast straight to the enum without a check, so values this side
            // has no name for are kept as plain numbers and re-emitted unchanged.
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
  ///Common response of a command. 
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class CommandResponse : IResponse, pb::IMessage<CommandResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser shared across calls. Its factory creates an empty CommandResponse for each parse.
    /// </summary>
    private static readonly pb::MessageParser<CommandResponse> _parser = new pb::MessageParser<CommandResponse>(() => new CommandResponse());
    /// <summary>
    /// Unrecognised wire fields collected during parsing. It is null until the first one is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<CommandResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Unlike the other three responses here, this type takes its descriptor from
      // CommonReflection, at position 2 in that descriptor's message list. The index must follow
      // the order of messages declared there.
      get { return global::PelraRio.Grpc.Common.Model.V1.CommonReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CommandResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CommandResponse(CommandResponse other) : this() {
      // Copies both enum values and a cloned unknown field set, so the new message shares no
      // mutable state with other.
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public CommandResponse Clone() {
      // A thin wrapper over the copy constructor above.
      return new CommandResponse(this);
    }

    /// <summary>Field number for the "RequestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// None is the default and also means "not present" for writing, sizing, hashing and merging.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "FailReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    /// <summary>
    /// Starts at None. The setter below stores whatever value it is given, named or not.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns a non-CommandResponse argument into null, which the typed overload then
      // rejects.
      return Equals(other as CommandResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(CommandResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Both fields compare by enum value. The order of the checks only affects how early a
      // mismatch returns.
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      // Kept unknown fields must also match for the messages to be equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // With both fields None and no unknown fields the result is 1. Setting a field XORs in its
      // enum's hash code, and clearing it back to None removes that contribution again.
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Diagnostic JSON text, meant for logs rather than for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through the output stream's IBufferMessage path.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order, each only when it is not None. An all-None
      // response with no unknown fields encodes to zero bytes.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (_unknownFields != null) {
        // Kept unknown fields are appended after the known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        // Each present field costs a tag byte plus its varint. RequestResult 1 with FailReason 5
        // totals 2 + 2 = 4 bytes, which matches what InternalWriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // A size of zero is valid and means an empty encoding.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CommandResponse other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // A None in the source never clears a value already set here.
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        FailReason = other.FailReason;
      }
      // The source's unknown fields are added to this message's own set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Fills this instance from the stream. Calling it on a message that already holds values
      // merges into them rather than starting fresh.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads until tag 0, which marks the end of the input or of the enclosing length-limited
      // message.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Every tag other than 8 and 16 is saved with its value in _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Field 1 as a varint. The unchecked cast preserves values that have no name.
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            // Field 2 as a varint, read the same way.
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///Response of an DeleteDevice request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class DeleteDeviceResponse : IResponse, pb::IMessage<DeleteDeviceResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Static parser whose factory yields a new DeleteDeviceResponse for each message parsed.
    /// </summary>
    private static readonly pb::MessageParser<DeleteDeviceResponse> _parser = new pb::MessageParser<DeleteDeviceResponse>(() => new DeleteDeviceResponse());
    /// <summary>
    /// Null until a field with an unhandled tag is parsed or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DeleteDeviceResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 6 in the YeslyConfigurationMessagesReflection message list. It must follow the
      // declaration order there.
      get { return global::PelraRio.Grpc.Common.Model.V1.YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteDeviceResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteDeviceResponse(DeleteDeviceResponse other) : this() {
      // Copies field by field. The unknown field set is cloned, so the two instances can change
      // independently.
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteDeviceResponse Clone() {
      return new DeleteDeviceResponse(this);
    }

    /// <summary>Field number for the "RequestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// Default None, which is treated as absent on the wire.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "FailReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    /// <summary>
    /// Same default and the same absence rule as RequestResult.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Null and any other type both end up false through the typed overload.
      return Equals(other as DeleteDeviceResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DeleteDeviceResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two responses are equal only when both enum values and all kept unknown fields match.
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-None fields contribute to the hash. This keeps it consistent with Equals, since a
      // None field hashes the same whether it was set or never touched.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for diagnostics.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the stream's buffer writer.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Skipping None keeps the encoding minimal. A reader that sees no tag 8 leaves RequestResult
      // at None, so the round trip still yields the same value.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (_unknownFields != null) {
        // Unknown fields follow the known ones, unchanged.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        // ComputeEnumSize gives the varint length of the raw integer. Values from 0 to 127 take
        // one byte, so such a field costs 2 bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Must match what InternalWriteTo writes, byte for byte.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DeleteDeviceResponse other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // A non-None source value replaces the current one, and a None leaves the current one in
      // place.
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        FailReason = other.FailReason;
      }
      // Unknown fields from both messages are kept together.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses from the stream into this instance through InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // The loop ends on tag 0, at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unhandled tags are kept so they can be written back later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Field 1 as a varint, cast without a range check.
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            // Field 2 as a varint. If tag 16 appears twice, the later value wins.
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///Response of an DeleteEnoceanButton request.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class DeleteEnoceanButtonResponse : IResponse, pb::IMessage<DeleteEnoceanButtonResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared static parser. Each parse gets a new, empty DeleteEnoceanButtonResponse from the
    /// factory.
    /// </summary>
    private static readonly pb::MessageParser<DeleteEnoceanButtonResponse> _parser = new pb::MessageParser<DeleteEnoceanButtonResponse>(() => new DeleteEnoceanButtonResponse());
    /// <summary>
    /// Unknown fields from the wire, null until one is seen.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DeleteEnoceanButtonResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 23 in the YeslyConfigurationMessagesReflection message list. It must follow the
      // order of messages declared there.
      get { return global::PelraRio.Grpc.Common.Model.V1.YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[23]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteEnoceanButtonResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteEnoceanButtonResponse(DeleteEnoceanButtonResponse other) : this() {
      // Copies both enums and clones the unknown field set, so the copy and the source do not
      // share it.
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeleteEnoceanButtonResponse Clone() {
      // Delegates to the copy constructor, so any new field must be copied there as well.
      return new DeleteEnoceanButtonResponse(this);
    }

    /// <summary>Field number for the "RequestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// Starts at None, and None counts as absent for writing, sizing and merging.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "FailReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    /// <summary>
    /// Also starts at None. The setter stores any integer cast to the enum, named or not.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Arguments of any other type become null and compare unequal.
      return Equals(other as DeleteEnoceanButtonResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DeleteEnoceanButtonResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares RequestResult, then FailReason, and returns false at the first difference.
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Starting from 1, each non-None field XORs in its hash. With only FailReason set, the
      // result is 1 ^ FailReason.GetHashCode().
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // JSON text for diagnostics only.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writing continues in InternalWriteTo through the IBufferMessage path.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes tag 8 and then the value, and only when RequestResult is not None. Tag 16 follows
      // for FailReason under the same rule.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (_unknownFields != null) {
        // Kept unknown fields are written last, unchanged.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        // One tag byte plus the enum's varint length. For example, RequestResult 2 and FailReason
        // 130 size to 2 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Must equal what InternalWriteTo writes. The conditions in the two methods mirror each
      // other.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DeleteEnoceanButtonResponse other) {
      // Merging from null leaves this message as it is.
      if (other == null) {
        return;
      }
      // Only non-None source values take effect, so a merge never resets a field to None.
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.None) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        FailReason = other.FailReason;
      }
      // The unknown fields of both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Stream input is read through InternalMergeFrom and merged into the existing values.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads until ReadTag returns 0, at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags, or known fields with an unexpected wire type, go into
            // _unknownFields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // Field 1 as a varint. Unnamed values are kept as plain numbers.
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            // Field 2 as a varint. The last occurrence in the input wins.
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
