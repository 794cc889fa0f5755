/*
 * Provides cloning, equality, hashing, sizing and binary encoding for a request carrying a client
 * info submessage, a plant versions submessage, a plant id and a device id under field numbers 1
 * to 4. Encoding runs from WriteTo into InternalWriteTo, and decoding runs from
 * MergeFrom(CodedInputStream) into InternalMergeFrom. CalculateSize must agree byte for byte with
 * InternalWriteTo. An absent submessage is null and an unset string is empty, and each method uses
 * those states as its skip test. Unrecognised tags collect in _unknownFields and are written back
 * out on encoding.
 */
using pb = global::Google.Protobuf;

namespace PelraRio.Grpc.Common.Model.V1
{
   public sealed partial class DeleteBliss1Request : global::Google.Protobuf.IMessage<DeleteBliss1Request>, global::System.IEquatable<DeleteBliss1Request>, global::Google.Protobuf.IDeepCloneable<DeleteBliss1Request>, global::Google.Protobuf.IBufferMessage
   {
      /// <summary>
      /// The factory gives every parse its own new instance, so parsed messages never share state.
      /// </summary>
      private static readonly pb::MessageParser<DeleteBliss1Request> _parser = new pb::MessageParser<DeleteBliss1Request>(() => new DeleteBliss1Request());
      /// <summary>
      /// Holds data under tags this type does not know; it stays null until such data is read or
      /// merged in.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      #region Constructors
      /// <summary>
      /// Deep copy: both submessages are cloned, strings are shared since they are immutable, and
      /// unknown fields are copied through UnknownFieldSet.Clone.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public DeleteBliss1Request(DeleteBliss1Request other) : this() {
        clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
        plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
        plantId_ = other.plantId_;
        deviceId_ = other.deviceId_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      /// <summary>
      /// Returns an independent copy, so editing the clone's submessages leaves this instance
      /// unchanged.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public DeleteBliss1Request Clone() {
        return new DeleteBliss1Request(this);
      }

      #endregion


      #region Methods
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override bool Equals(object other) {
        // Non-matching types turn into null through the as-cast and compare unequal.
        return Equals(other as DeleteBliss1Request);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(DeleteBliss1Request other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        // object.Equals treats two null submessages as equal and compares present ones by value.
        if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
        if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
        if (PlantId != other.PlantId) return false;
        if (DeviceId != other.DeviceId) return false;
        // Unknown fields are part of equality, so extra unrecognised data makes otherwise
        // identical messages unequal.
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        // Start value 1, XOR with each set field; unset fields are skipped, so a default-valued
        // message hashes to 1.
        int hash = 1;
        if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
        if (plantVersions_ != null) hash ^= PlantVersions.GetHashCode();
        if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
        if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output) {
        // The stream calls back into InternalWriteTo below through the buffer-message interface.
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (clientInfo_ != null) {
          // Tags combine field number and wire type: 10 = (1 << 3) | 2, and 18, 26 and 34 are
          // fields 2, 3 and 4, all length-delimited.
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
        // An empty device id writes nothing, so a receiver cannot tell it from a missing one.
        if (DeviceId.Length != 0) {
          output.WriteRawTag(34);
          output.WriteString(DeviceId);
        }
        // Unknown fields come after the known ones, so data this type cannot read is still passed
        // on.
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (clientInfo_ != null) {
          // The 1 is the tag byte; ComputeMessageSize includes the length prefix, so a 3-byte
          // submessage body adds 1 + 1 + 3 = 5.
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientInfo);
        }
        if (plantVersions_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlantVersions);
        }
        if (PlantId.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
        }
        if (DeviceId.Length != 0) {
          // For example, a device id of 10 ASCII characters adds 1 + 1 + 10 = 12 bytes.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(DeleteBliss1Request other) {
        // Merging from null leaves this message unchanged.
        if (other == null) {
          return;
        }
        if (other.clientInfo_ != null) {
          // Creates an empty target first so the source's submessage fields merge into it rather
          // than replacing it.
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
        // Empty source strings are ignored, so a merge can set but never clear the device id.
        if (other.DeviceId.Length != 0) {
          DeviceId = other.DeviceId;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // Reads tags until ReadTag returns 0, the end of this message's bytes; fields can arrive
        // in any order.
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              // Unlisted tags, or known field numbers arriving with an unexpected wire type, are
              // kept as unknown fields.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              if (clientInfo_ == null) {
                ClientInfo = new global::PelraRio.Grpc.Common.Model.V1.ClientInfo();
              }
              input.ReadMessage(ClientInfo);
              break;
            }
            case 18: {
              // A second occurrence of tag 18 merges into the existing plant versions instead of
              // replacing it.
              if (plantVersions_ == null) {
                PlantVersions = new global::PelraRio.Grpc.Common.Model.V1.PlantVersions();
              }
              input.ReadMessage(PlantVersions);
              break;
            }
            case 26: {
              PlantId = input.ReadString();
              break;
            }
            case 34: {
              // Uses the setter, so the null guard covers decoded values too; a later occurrence
              // overwrites an earlier one.
              DeviceId = input.ReadString();
              break;
            }
        }
        }
      }

      #endregion

      #region Properties
      /// <summary>
      /// Field number for the "client_info" field.
      /// </summary>
      public const int ClientInfoFieldNumber = 1;
      /// <summary>
      /// Null stands for absent; the copy constructor, writer and sizer all check for it.
      /// </summary>
      private global::PelraRio.Grpc.Common.Model.V1.ClientInfo clientInfo_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::PelraRio.Grpc.Common.Model.V1.ClientInfo ClientInfo {
        get { return clientInfo_; }
        set {
          clientInfo_ = value;
        }
      }

      /// <summary>
      /// Field number for the "plant_versions" field.
      /// </summary>
      public const int PlantVersionsFieldNumber = 2;
      /// <summary>
      /// Null when absent; assigning null through the setter below clears the field.
      /// </summary>
      private global::PelraRio.Grpc.Common.Model.V1.PlantVersions plantVersions_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public global::PelraRio.Grpc.Common.Model.V1.PlantVersions PlantVersions {
        get { return plantVersions_; }
        set {
          plantVersions_ = value;
        }
      }

      /// <summary>
      /// Field number for the "plant_id" field.
      /// </summary>
      public const int PlantIdFieldNumber = 3;
      /// <summary>
      /// Field number for the "device_id" field.
      /// </summary>
      public const int DeviceIdFieldNumber = 4;
      #endregion


      #region Is / Validate
      /// <inheritdoc cref="T:PelraRio.Grpc.Common.Model.V1.IRequestValidable" />
      public bool IsValid() => ClientInfo != null && global::GarlaVia.FieldValidator.IsValidDeviceId(DeviceId);
      #endregion

    }
}
