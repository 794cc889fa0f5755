/*
 * Carries the results of sharing an installation and of renewing a share as two messages of
 * identical shape, each holding a RequestResult enum in field 1 and a FailReason enum in field 2.
 * Writing goes from WriteTo into InternalWriteTo. Reading goes from MergeFrom(CodedInputStream)
 * into the tag loop of InternalMergeFrom, which runs until the reader returns tag zero.
 * InternalWriteTo and CalculateSize skip the same values, Unknow and UnknownFailReason, so the two
 * must change together. Tags the reader does not know are kept in _unknownFields and carried
 * through copying, merging, equality and rewriting.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace PelraRio.Grpc.Common.Model.V1 {
  public sealed partial class SharePlantResponse : pb::IMessage<SharePlantResponse>
      , IResponse {
  #region Fields
    /// <summary>
    /// One parser is shared by all callers. Its factory lambda builds an empty SharePlantResponse
    /// that parsing then fills through InternalMergeFrom, so Parser.ParseFrom never needs an
    /// instance made by the caller.
    /// </summary>
    private static readonly pb::MessageParser<SharePlantResponse> _parser = new pb::MessageParser<SharePlantResponse>(() => new SharePlantResponse());
    /// <summary>
    /// Holds fields read from the wire whose tags match neither case in InternalMergeFrom. It stays
    /// null until such a field is met, which is why every use first checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
  #endregion
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SharePlantResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 is this message's position in the message list of YouShareMessagesReflection. It
      // must match the declaration order there, or reflection-based code such as ToString would
      // read the wrong fields.
      get { return global::PelraRio.Grpc.Common.Model.V1.YouShareMessagesReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SharePlantResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SharePlantResponse(SharePlantResponse other) : this() {
      // Enum fields are copied by value, so only the unknown-field set needs its own Clone; this
      // keeps the copy and the source from sharing one mutable set.
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SharePlantResponse Clone() {
      return new SharePlantResponse(this);
    }
    #endregion
    #region Properties
    /// <summary>Field number for the "request_result" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// A value equal to Unknow is never put on the wire. Merging from a message that holds Unknow
    /// leaves this field unchanged.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "fail_reason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    /// <summary>
    /// The same rule applies here, with UnknownFailReason as the skipped value. A response with
    /// only a result set serializes to just field 1.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast turns null or any other type into null, which the typed overload rejects, so
      // Equals never throws on foreign objects.
      return Equals(other as SharePlantResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SharePlantResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      // Unknown fields take part in equality. Two responses with the same result and reason but
      // different unrecognised data therefore compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The hash starts at 1 and fields at their skipped value add nothing, so an empty message
      // hashes to 1. Equal messages still hash alike because Equals compares the same values.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the library's WriteContext, so InternalWriteTo holds the only copy of the
      // field-writing logic.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) {
        // Tag 8 is field 1 shifted left three bits with varint wire type 0: (1 << 3) | 0 = 8. Tag
        // 16 below is (2 << 3) | 0 for field 2.
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones, so a message passed through this code
        // keeps the fields it could not interpret.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) {
        // The size is one byte for the tag plus the varint length of the enum number. A value of 3
        // gives 1 + 1 = 2 bytes, while a negative value is sign-extended to 10 bytes, giving 11.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SharePlantResponse other) {
      // Merging from null does nothing rather than raising an error.
      if (other == null) {
        return;
      }
      // Only values other than Unknow overwrite, so merging can never reset this field to Unknow;
      // assign the property directly to clear it.
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        FailReason = other.FailReason;
      }
      // Unknown fields from other are added to the ones already held rather than replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Values already present are kept unless the input overwrites them, so reusing an instance
      // for a second parse mixes the old and new data.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Empty input therefore leaves
      // every field untouched.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 8 or 16 is stored whole in _unknownFields instead of failing.
            // This includes a known field number sent with an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The int is cast directly, so an enum number that RequestResult does not define is
            // kept as that number rather than rejected. If field 1 appears more than once, the
            // last value wins.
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

  public sealed partial class ShareRenewResponse : pb::IMessage<ShareRenewResponse>
      , IResponse {
  #region Fields
    /// <summary>
    /// Same layout as SharePlantResponse, field for field and tag for tag, so bytes written by one
    /// parse as the other. Only the type and the descriptor index differ.
    /// </summary>
    private static readonly pb::MessageParser<ShareRenewResponse> _parser = new pb::MessageParser<ShareRenewResponse>(() => new ShareRenewResponse());
    private pb::UnknownFieldSet _unknownFields;
  #endregion
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ShareRenewResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6 in the YouShareMessagesReflection message list must stay in step with the
      // declaration order there. It is unrelated to the index used by SharePlantResponse.
      get { return global::PelraRio.Grpc.Common.Model.V1.YouShareMessagesReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ShareRenewResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ShareRenewResponse(ShareRenewResponse other) : this() {
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ShareRenewResponse Clone() {
      return new ShareRenewResponse(this);
    }
    #endregion
    #region Properties
    /// <summary>Field number for the "request_result" field.</summary>
    public const int RequestResultFieldNumber = 1;
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "fail_reason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ShareRenewResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ShareRenewResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) hash ^= FailReason.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) {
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) {
        // This must mirror InternalWriteTo. A value written there but not counted here would leave
        // the computed size short of the bytes actually produced.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ShareRenewResponse other) {
      if (other == null) {
        return;
      }
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Unknow) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.UnknownFailReason) {
        FailReason = other.FailReason;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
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
            // Nothing here ties FailReason to a particular RequestResult; any combination read
            // from the wire is kept as is.
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}
#endregion Messages

#endregion Designer generated code
