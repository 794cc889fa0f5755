/*
 * Holds the outcome of applying a button configuration as a result code and a failure reason, both
 * enums, and moves it to and from the protobuf binary format. Serialisation goes WriteTo →
 * InternalWriteTo, and deserialisation goes Parser or MergeFrom(CodedInputStream) →
 * InternalMergeFrom, both on the buffer-based IBufferMessage path. Zero stands for "unset"
 * everywhere: it is not written, not merged and not hashed. Any tag the type does not know is kept
 * in _unknownFields and written out again, so a read-then-write round trip loses nothing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PelraRio.Grpc.Common.Model.V1 {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class ApplyEnoceanButtonConfigurationResponse : IResponse, pb::IMessage<ApplyEnoceanButtonConfigurationResponse>, pb::IBufferMessage {
  /// <summary>
  /// Static parser shared by all callers; each parse starts from a new empty instance created by
  /// the factory and filled by InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<ApplyEnoceanButtonConfigurationResponse> _parser = new pb::MessageParser<ApplyEnoceanButtonConfigurationResponse>(() => new ApplyEnoceanButtonConfigurationResponse());
  /// <summary>
  /// Null until an unrecognised tag arrives by parsing or merging; the methods below tolerate null,
  /// so messages without unknown data allocate no set.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ApplyEnoceanButtonConfigurationResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message by index in the shared file descriptor's message list; the index must
    // match the message's place there, or reflection and JSON formatting will use the wrong
    // description.
    get { return global::PelraRio.Grpc.Common.Model.V1.YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[21]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyEnoceanButtonConfigurationResponse() {
  }

  /// <summary>
  /// Backs Clone: both enums are copied as values and the unknown-field set is cloned, so the copy
  /// and the source can be changed independently.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyEnoceanButtonConfigurationResponse(ApplyEnoceanButtonConfigurationResponse other) : this() {
    requestResult_ = other.requestResult_;
    failReason_ = other.failReason_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyEnoceanButtonConfigurationResponse Clone() {
    return new ApplyEnoceanButtonConfigurationResponse(this);
  }

  /// <summary>Field number for the "RequestResult" field.</summary>
  public const int RequestResultFieldNumber = 1;
  /// <summary>
  /// Storage for field number 1; the setter takes any value unchecked, and zero counts as absent
  /// when writing.
  /// </summary>
  private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
    get { return requestResult_; }
    set {
      requestResult_ = value;
    }
  }

  /// <summary>Field number for the "FailReason" field.</summary>
  public const int FailReasonFieldNumber = 2;
  private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
    get { return failReason_; }
    set {
      failReason_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ApplyEnoceanButtonConfigurationResponse);
  }

  /// <summary>
  /// Returns false for null and true for the same reference; otherwise it compares both enums, then
  /// the unknown-field sets, with two null sets counting as equal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ApplyEnoceanButtonConfigurationResponse other) {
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
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Seeded with 1, with only nonzero fields XORed in, so a message that is all zero with no
    // unknown fields hashes to 1 and equal messages hash alike.
    int hash = 1;
    if (RequestResult != 0) hash ^= RequestResult.GetHashCode();
    if (FailReason != 0) hash ^= FailReason.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Produces JSON from the library's diagnostic formatter, meant for logging and debugging.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  /// <summary>
  /// Emits field 1 and then field 2 as a one-byte tag followed by a varint; 8 is field 1 shifted
  /// left three bits with wire type 0 (varint) and 16 is field 2 the same way.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (RequestResult != 0) {
      output.WriteRawTag(8);
      output.WriteEnum((int) RequestResult);
    }
    if (FailReason != 0) {
      output.WriteRawTag(16);
      output.WriteEnum((int) FailReason);
    }
    // Unknown fields are appended after the known fields, so data kept from parsing is sent on
    // unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Has to match InternalWriteTo exactly: one tag byte plus the varint width of the value for each
  /// nonzero field. Example: RequestResult 2 and FailReason 5 make (1 + 1) + (1 + 1) = 4 bytes; a
  /// value of 150 needs two varint bytes and so 3 in total, and a negative value takes ten.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (RequestResult != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
    }
    if (FailReason != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Ignores a null source and copies only the nonzero values of other, so a merge cannot clear a
  /// field that is already set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ApplyEnoceanButtonConfigurationResponse other) {
    if (other == null) {
      return;
    }
    if (other.RequestResult != 0) {
      RequestResult = other.RequestResult;
    }
    if (other.FailReason != 0) {
      FailReason = other.FailReason;
    }
    // Unknown fields of both messages are joined together; neither set replaces the other.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  /// <summary>
  /// Loops until ReadTag returns 0 at the end of the input; a field that repeats overwrites its
  /// earlier value, so the last occurrence is kept.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Every tag not matched below, including fields 1 and 2 sent with a wire type other than
        // varint, is kept whole in _unknownFields.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The int read is cast straight to the enum, so a value with no named member is stored
          // unchanged instead of failing.
          requestResult_ = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
          break;
        }
        case 16: {
          failReason_ = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
