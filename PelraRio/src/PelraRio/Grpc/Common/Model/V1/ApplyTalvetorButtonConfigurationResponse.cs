/*
 * Records the result of applying a button configuration as two enum fields, a request result and a
 * failure reason, and handles their protobuf binary encoding, copying, equality and merging.
 * Output flows WriteTo → InternalWriteTo; input flows Parser or MergeFrom(CodedInputStream) →
 * InternalMergeFrom, both through the IBufferMessage buffer path. A zero field is treated as not
 * present: it is skipped when writing, sizing, hashing and merging. Unrecognised tags are
 * collected in _unknownFields and emitted again on write, so parsing and re-serialising preserves
 * them.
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
public sealed class ApplyTalvetorButtonConfigurationResponse : IResponse, pb::IMessage<ApplyTalvetorButtonConfigurationResponse>, pb::IBufferMessage {
  /// <summary>
  /// A single static parser; its factory creates an empty message for each parse, which
  /// InternalMergeFrom then populates.
  /// </summary>
  private static readonly pb::MessageParser<ApplyTalvetorButtonConfigurationResponse> _parser = new pb::MessageParser<ApplyTalvetorButtonConfigurationResponse>(() => new ApplyTalvetorButtonConfigurationResponse());
  /// <summary>
  /// Left null until parsing or merging meets an unknown tag; null is handled by every method
  /// below, so most messages never allocate a set.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ApplyTalvetorButtonConfigurationResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Index of this message within the shared file descriptor's message list; it must line up with
    // that list, or reflection and JSON output will refer to another message.
    get { return global::PelraRio.Grpc.Common.Model.V1.YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[16]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyTalvetorButtonConfigurationResponse() {
  }

  /// <summary>
  /// Used by Clone: the enums are plain values, and the unknown-field set is cloned, so editing the
  /// clone leaves the original untouched.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyTalvetorButtonConfigurationResponse(ApplyTalvetorButtonConfigurationResponse other) : this() {
    requestResult_ = other.requestResult_;
    failReason_ = other.failReason_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyTalvetorButtonConfigurationResponse Clone() {
    return new ApplyTalvetorButtonConfigurationResponse(this);
  }

  /// <summary>Field number for the "RequestResult" field.</summary>
  public const int RequestResultFieldNumber = 1;
  /// <summary>
  /// Holds field number 1; any value is accepted by the setter without a check, and zero is treated
  /// as not present.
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
    return Equals(other as ApplyTalvetorButtonConfigurationResponse);
  }

  /// <summary>
  /// A null argument gives false and the same instance gives true; other messages are equal only
  /// when both enums and the unknown-field sets match, null sets matching each other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ApplyTalvetorButtonConfigurationResponse other) {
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
    // Begins at 1 and XORs in just the nonzero fields, so a message that is all zero with no
    // unknown fields hashes to 1, in line with Equals treating zero as unset.
    int hash = 1;
    if (RequestResult != 0) hash ^= RequestResult.GetHashCode();
    if (FailReason != 0) hash ^= FailReason.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Returns JSON made by the library's diagnostic formatter, for logs and debugging.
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
  /// Writes the two fields in field-number order as tag byte plus varint value; 8 = (1 &lt;&lt; 3)
  /// | 0 and 16 = (2 &lt;&lt; 3) | 0, field number shifted three bits with wire type 0 for varint.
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
    // Unknown fields are written last, so bytes kept from an earlier parse are carried forward.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Must match what InternalWriteTo writes: per nonzero field, one tag byte plus the value's
  /// varint length. Example: RequestResult 1 and FailReason 0 give 1 + 1 = 2 bytes, since the zero
  /// field is skipped; a value of 128 needs two varint bytes, so 3 for that field, and a negative
  /// value takes ten.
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
  /// Does nothing for null; otherwise takes over only those values of other that are nonzero, so
  /// merging never resets a field to zero.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ApplyTalvetorButtonConfigurationResponse other) {
    if (other == null) {
      return;
    }
    if (other.RequestResult != 0) {
      RequestResult = other.RequestResult;
    }
    if (other.FailReason != 0) {
      FailReason = other.FailReason;
    }
    // Both unknown-field sets are merged into one instead of one overwriting the other.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  /// <summary>
  /// Reads until ReadTag returns 0 at the end of input; when a field occurs twice, the later value
  /// replaces the earlier one.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Tags not handled below, including field 1 or 2 encoded with a non-varint wire type, are
        // saved as-is in _unknownFields.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Casts the read int directly to the enum, so numbers without a named member are kept
          // rather than rejected.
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
