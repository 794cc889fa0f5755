/*
 * Stores the result of a request to associate a device again as a result code and a failure
 * reason, both enums, with protobuf binary encoding, cloning, equality and merging. Writes pass
 * through WriteTo → InternalWriteTo and reads through Parser or MergeFrom(CodedInputStream) →
 * InternalMergeFrom on the IBufferMessage buffer path. Zero means unset throughout: it is neither
 * serialised, sized, hashed nor merged. Unknown tags are kept in _unknownFields and re-serialised,
 * so a parse followed by a write preserves them.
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
public sealed class AssociateAgainResponse : IResponse, pb::IMessage<AssociateAgainResponse>, pb::IBufferMessage {
  /// <summary>
  /// Static parser shared across callers; each parse begins from a new empty instance supplied by
  /// the factory and filled by InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<AssociateAgainResponse> _parser = new pb::MessageParser<AssociateAgainResponse>(() => new AssociateAgainResponse());
  /// <summary>
  /// Remains null until an unknown tag is parsed or merged; all methods below accept null here, so
  /// messages without unknown data hold no set.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<AssociateAgainResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Picks this message from the shared file descriptor's message list by position; the position
    // must match that list, or reflection and JSON output will describe the wrong message.
    get { return global::PelraRio.Grpc.Common.Model.V1.YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[39]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public AssociateAgainResponse() {
  }

  /// <summary>
  /// Copy constructor for Clone: both enums copy by value, and the unknown-field set is cloned, so
  /// the two instances do not share mutable state.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public AssociateAgainResponse(AssociateAgainResponse other) : this() {
    requestResult_ = other.requestResult_;
    failReason_ = other.failReason_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public AssociateAgainResponse Clone() {
    return new AssociateAgainResponse(this);
  }

  /// <summary>Field number for the "RequestResult" field.</summary>
  public const int RequestResultFieldNumber = 1;
  /// <summary>
  /// Field number 1's storage; the setter takes any value unchecked, and zero is the unset value.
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
    return Equals(other as AssociateAgainResponse);
  }

  /// <summary>
  /// False for null and true for the same reference; otherwise the enums must match and then the
  /// unknown-field sets, where two nulls count as equal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(AssociateAgainResponse other) {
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
    // Starts from 1 and XORs in only fields that are nonzero; an all-zero message with no unknown
    // fields hashes to 1, keeping the hash consistent with Equals.
    int hash = 1;
    if (RequestResult != 0) hash ^= RequestResult.GetHashCode();
    if (FailReason != 0) hash ^= FailReason.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Gives a JSON view from the library's diagnostic formatter, used for logging and debugging.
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
  /// Writes field 1 and then field 2 as a tag byte and varint value; tag 8 is 1 &lt;&lt; 3 with
  /// wire type 0 (varint), and 16 is 2 &lt;&lt; 3 with the same wire type.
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
    // Kept unknown fields follow the known ones, so data from an earlier parse is passed along
    // unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Must equal the byte count InternalWriteTo produces: one tag byte plus the varint width of each
  /// nonzero value. Example: RequestResult 3 and FailReason 4 total (1 + 1) + (1 + 1) = 4 bytes; a
  /// value of 300 needs two varint bytes and 3 in all, and a negative value takes ten.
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
  /// Null is ignored, and only nonzero values in other replace those here, so a merge cannot return
  /// a field to zero.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(AssociateAgainResponse other) {
    if (other == null) {
      return;
    }
    if (other.RequestResult != 0) {
      RequestResult = other.RequestResult;
    }
    if (other.FailReason != 0) {
      FailReason = other.FailReason;
    }
    // Unknown fields of both messages end up combined in one set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  /// <summary>
  /// Reads until ReadTag returns 0 at the end of the input; a repeated field keeps whichever value
  /// came last.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Unmatched tags, including field 1 or 2 with a wire type other than varint, go whole into
        // _unknownFields and are not lost.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The value read is cast straight to the enum, so numbers with no named member are
          // stored as they are.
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
