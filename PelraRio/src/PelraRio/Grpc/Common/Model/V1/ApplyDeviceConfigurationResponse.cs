/*
 * Carries the result of applying a device configuration as two enum fields, a result code and a
 * failure reason, and converts it to and from the protobuf binary format. Writing runs WriteTo →
 * InternalWriteTo and reading runs Parser or MergeFrom(CodedInputStream) → InternalMergeFrom, both
 * through the buffer-based IBufferMessage path. A field holding zero is never written, and Equals,
 * GetHashCode, CalculateSize and MergeFrom all treat zero as the unset value. Tags this type does
 * not define are kept in _unknownFields and written back out, so a read-then-write round trip
 * keeps them.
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
public sealed class ApplyDeviceConfigurationResponse : IResponse, pb::IMessage<ApplyDeviceConfigurationResponse>, pb::IBufferMessage {
  /// <summary>
  /// One shared parser for all callers; its factory gives each parse a fresh empty instance, which
  /// InternalMergeFrom then fills.
  /// </summary>
  private static readonly pb::MessageParser<ApplyDeviceConfigurationResponse> _parser = new pb::MessageParser<ApplyDeviceConfigurationResponse>(() => new ApplyDeviceConfigurationResponse());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in; every method below checks for null
  /// or passes it through, so a message with no unknown data carries no set.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ApplyDeviceConfigurationResponse> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position of this message in the shared file descriptor's message list; it must match that
    // position, or reflection and JSON output will describe a different message.
    get { return global::PelraRio.Grpc.Common.Model.V1.YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyDeviceConfigurationResponse() {
  }

  /// <summary>
  /// Copy constructor behind Clone: the enum values are copied by value and the unknown-field set
  /// is cloned, so later changes to one copy never reach the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyDeviceConfigurationResponse(ApplyDeviceConfigurationResponse other) : this() {
    requestResult_ = other.requestResult_;
    failReason_ = other.failReason_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ApplyDeviceConfigurationResponse Clone() {
    return new ApplyDeviceConfigurationResponse(this);
  }

  /// <summary>Field number for the "RequestResult" field.</summary>
  public const int RequestResultFieldNumber = 1;
  /// <summary>
  /// Backing field for field number 1; the setter accepts any value without checking it, and zero
  /// means unset on the wire.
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
    return Equals(other as ApplyDeviceConfigurationResponse);
  }

  /// <summary>
  /// Null is never equal and the same reference is equal at once; otherwise both enums and the
  /// unknown-field sets must match, and the static Equals treats two null sets as equal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ApplyDeviceConfigurationResponse other) {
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
    // Starts at 1 and XORs in only nonzero fields, so an all-zero message with no unknown fields
    // hashes to 1; zero and unset hash alike, as Equals requires.
    int hash = 1;
    if (RequestResult != 0) hash ^= RequestResult.GetHashCode();
    if (FailReason != 0) hash ^= FailReason.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Builds a JSON rendering with the library's diagnostic formatter, for logs and debugging
  /// output.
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
  /// Writes field 1, then field 2, each as a one-byte tag and then the enum's int as a varint; tag
  /// 8 is (1 &lt;&lt; 3) | 0 and tag 16 is (2 &lt;&lt; 3) | 0, the field number shifted left three
  /// bits with wire type 0 for varint.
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
    // Retained unknown fields go after the known ones, so bytes this type could not interpret are
    // re-emitted.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Must agree byte for byte with InternalWriteTo: each nonzero field costs one tag byte plus the
  /// varint length of its value. Example: RequestResult 1 and FailReason 3 give (1 + 1) + (1 + 1) =
  /// 4 bytes; a value of 200 needs two varint bytes, so 3 for that field, and a negative value
  /// takes ten.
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
  /// A null source changes nothing, and only nonzero values in other overwrite this instance, so
  /// merging can never set a field back to zero.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ApplyDeviceConfigurationResponse other) {
    if (other == null) {
      return;
    }
    if (other.RequestResult != 0) {
      RequestResult = other.RequestResult;
    }
    if (other.FailReason != 0) {
      FailReason = other.FailReason;
    }
    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of the input; if a field appears more than once,
  /// its last value wins.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        // Any other tag, including field 1 or 2 arriving with a non-varint wire type, is stored
        // whole in _unknownFields rather than dropped.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The raw int is cast directly to the enum, so a number with no named member is kept as
          // it is rather than rejected.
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
