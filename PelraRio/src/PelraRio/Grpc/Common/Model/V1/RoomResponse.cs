/*
 * Carries a request outcome as two enums, together with optional room and plant-version
 * sub-messages, and converts it to and from the protobuf wire format. Serialisation runs WriteTo
 * into InternalWriteTo, and CalculateSize gives the matching byte count. Parsing runs through
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom. Enums are omitted at their
 * defaults and sub-messages are omitted when null. Both merge paths merge into an existing
 * sub-message instead of replacing it. Unrecognised fields are kept in _unknownFields and carried
 * through copying, equality, merging and re-serialisation.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbr = global::Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;

namespace PelraRio.Grpc.Common.Model.V1 {
  public sealed class RoomResponse : IResponse, pb::IMessage<RoomResponse>, pb::IBufferMessage {
    /// <summary>
    /// A single shared parser whose factory gives each parse a new, empty instance.
    /// </summary>
    private static readonly pb::MessageParser<RoomResponse> _parser = new pb::MessageParser<RoomResponse>(() => new RoomResponse());
    /// <summary>
    /// Holds wire fields whose tag is not 8, 16, 26 or 34. It stays null until one arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<RoomResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 selects this message's entry in the file descriptor's message list. It has to
      // match that list's order for reflection and JSON formatting to see the right fields.
      get { return global::PelraRio.Grpc.Common.Model.V1.CustomizationMessagesReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RoomResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RoomResponse(RoomResponse other) : this() {
      requestResult_ = other.requestResult_;
      failReason_ = other.failReason_;
      // Sub-messages are deep-copied through Clone, so editing the copy's Room or PlantVersions
      // leaves the source untouched. A null sub-message stays null.
      room_ = other.room_ != null ? other.room_.Clone() : null;
      plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RoomResponse Clone() {
      return new RoomResponse(this);
    }

    /// <summary>Field number for the "requestResult" field.</summary>
    public const int RequestResultFieldNumber = 1;
    /// <summary>
    /// Success is the value the writer omits, so a response left at Success sends no bytes for this
    /// field.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
      get { return requestResult_; }
      set {
        requestResult_ = value;
      }
    }

    /// <summary>Field number for the "failReason" field.</summary>
    public const int FailReasonFieldNumber = 2;
    private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = global::PelraRio.Grpc.Common.Model.V1.FailReason.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
      get { return failReason_; }
      set {
        failReason_ = value;
      }
    }

    /// <summary>Field number for the "room" field.</summary>
    public const int RoomFieldNumber = 3;
    /// <summary>
    /// Null means the room is absent: nothing is written for it, and parsing leaves it null unless
    /// tag 26 appears.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.PlantRoom room_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.PlantRoom Room {
      get { return room_; }
      set {
        room_ = value;
      }
    }

    /// <summary>Field number for the "plantVersions" field.</summary>
    public const int PlantVersionsFieldNumber = 4;
    /// <summary>
    /// Null means absent here as well. It is only created by tag 34 while parsing, by a merge, or
    /// by the setter.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.PlantVersions plantVersions_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.PlantVersions PlantVersions {
      get { return plantVersions_; }
      set {
        plantVersions_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as RoomResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(RoomResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RequestResult != other.RequestResult) return false;
      if (FailReason != other.FailReason) return false;
      // object.Equals treats two nulls as equal, treats null and non-null as unequal, and
      // otherwise compares the sub-messages by value through their own Equals.
      if (!object.Equals(Room, other.Room)) return false;
      if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) hash ^= RequestResult.GetHashCode();
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) hash ^= FailReason.GetHashCode();
      // The room's hash only takes part when the room is present. This keeps the hash in step with
      // Equals, which treats two absent rooms as equal.
      if (room_ != null) hash ^= Room.GetHashCode();
      if (plantVersions_ != null) hash ^= PlantVersions.GetHashCode();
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
      // Tag 8 is field 1 as a varint, and tag 16 is field 2 as a varint. Either enum is skipped
      // when it holds its default.
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        output.WriteRawTag(8);
        output.WriteEnum((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        output.WriteRawTag(16);
        output.WriteEnum((int) FailReason);
      }
      if (room_ != null) {
        // Tag 26 is (3 << 3) | 2, field 3 length-delimited. WriteMessage writes the sub-message's
        // length and then its bytes. An empty but non-null Room is still written, as the tag plus
        // a zero length.
        output.WriteRawTag(26);
        output.WriteMessage(Room);
      }
      if (plantVersions_ != null) {
        // Tag 34 is (4 << 3) | 2, field 4 length-delimited.
        output.WriteRawTag(34);
        output.WriteMessage(PlantVersions);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, so unrecognised data from the sender is forwarded unchanged.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
      }
      if (FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
      }
      if (room_ != null) {
        // ComputeMessageSize counts the length prefix plus the body. For example, a 5-byte Room
        // adds 1 byte of tag, 1 byte of length and 5 bytes of body, 7 in all.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Room);
      }
      if (plantVersions_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlantVersions);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(RoomResponse other) {
      if (other == null) {
        return;
      }
      // Enums are copied only when non-default, so a merge never clears a value that is already
      // set.
      if (other.RequestResult != global::PelraRio.Grpc.Common.Model.V1.RequestResult.Success) {
        RequestResult = other.RequestResult;
      }
      if (other.FailReason != global::PelraRio.Grpc.Common.Model.V1.FailReason.None) {
        FailReason = other.FailReason;
      }
      // A missing room is first created empty and then merged into. Fields this side already holds
      // survive unless the other room sets them.
      if (other.room_ != null) {
        if (room_ == null) {
          Room = new global::PelraRio.Grpc.Common.Model.V1.PlantRoom();
        }
        Room.MergeFrom(other.Room);
      }
      if (other.plantVersions_ != null) {
        if (plantVersions_ == null) {
          PlantVersions = new global::PelraRio.Grpc.Common.Model.V1.PlantVersions();
        }
        PlantVersions.MergeFrom(other.PlantVersions);
      }
      // Unknown fields from both messages are combined rather than replaced.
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
      // Reading stops when ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with a different wire type,
            // is preserved as an unknown field.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
            break;
          }
          case 16: {
            FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
            break;
          }
          case 26: {
            // A second occurrence of tag 26 merges into the Room already read rather than
            // replacing it. That follows the wire-format rule for repeated sub-message fields.
            if (room_ == null) {
              Room = new global::PelraRio.Grpc.Common.Model.V1.PlantRoom();
            }
            input.ReadMessage(Room);
            break;
          }
          case 34: {
            // Works the same way as the room: an existing PlantVersions is merged into, and a new
            // one is created only when it is absent.
            if (plantVersions_ == null) {
              PlantVersions = new global::PelraRio.Grpc.Common.Model.V1.PlantVersions();
            }
            input.ReadMessage(PlantVersions);
            break;
          }
        }
      }
    }
  }
}
