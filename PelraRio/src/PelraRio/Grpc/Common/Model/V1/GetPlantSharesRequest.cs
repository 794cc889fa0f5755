/*
 * Carries one request for the shares of a single installation and moves it to and from the
 * protobuf wire format. The request holds an optional client-details message, an optional version
 * message and an installation id string. Parser creates an empty instance and fills it through
 * InternalMergeFrom, and WriteTo goes through InternalWriteTo; CalculateSize must report exactly
 * the bytes that method writes. A null nested message or an empty id counts as unset, so it is not
 * written, hashed or copied by a merge. Tags the reader does not recognise are kept in
 * _unknownFields and written back out, so a round trip preserves them.
 */
using pb = global::Google.Protobuf;

namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed class GetPlantSharesRequest : IPlantRequest, IEntityWithClientInfo, IRequestValidable, pb::IMessage<GetPlantSharesRequest>, pb::IBufferMessage {

        /// <summary>
        /// Only ClientInfo is checked, so a request with no version message and an empty PlantId
        /// still counts as valid.
        /// </summary>
        public bool IsValid() => ClientInfo != null;

        private static readonly pb::MessageParser<GetPlantSharesRequest> _parser = new pb::MessageParser<GetPlantSharesRequest>(() => new GetPlantSharesRequest());
        /// <summary>
        /// Stays null until a field with an unrecognised tag is read or merged in, and every method
        /// checks for null before using it.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<GetPlantSharesRequest> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::Reflection.MessageDescriptor Descriptor {
            get { return global::PelraRio.Grpc.Common.Model.V1.YouShareMessagesReflection.Descriptor.MessageTypes[2]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPlantSharesRequest() {
        }

        /// <summary>
        /// Nested messages are cloned so the copy can be changed without touching the source, and a
        /// null stays null. The id string is shared, which is harmless because strings are
        /// immutable. Unknown fields are cloned as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPlantSharesRequest(GetPlantSharesRequest other) : this() {
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
            plantId_ = other.plantId_;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPlantSharesRequest Clone() {
            return new GetPlantSharesRequest(this);
        }

        /// <summary>Field number for the "clientInfo" field.</summary>
        public const int ClientInfoFieldNumber = 1;
        private global::PelraRio.Grpc.Common.Model.V1.ClientInfo clientInfo_;
        /// <summary>
        /// Setting null removes the field: it is then skipped when writing, sizing and hashing, and
        /// IsValid returns false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::PelraRio.Grpc.Common.Model.V1.ClientInfo ClientInfo {
            get { return clientInfo_; }
            set {
                clientInfo_ = value;
            }
        }

        /// <summary>Field number for the "plantVersions" field.</summary>
        public const int PlantVersionsFieldNumber = 2;
        private global::PelraRio.Grpc.Common.Model.V1.PlantVersions plantVersions_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::PelraRio.Grpc.Common.Model.V1.PlantVersions PlantVersions {
            get { return plantVersions_; }
            set {
                plantVersions_ = value;
            }
        }

        /// <summary>Field number for the "plantId" field.</summary>
        public const int PlantIdFieldNumber = 3;
        private string plantId_ = "";
        /// <summary>
        /// The setter throws ArgumentNullException on null, so the empty string is the only way to
        /// mark the id as unset, and an empty id is never written to the wire.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public string PlantId {
            get { return plantId_; }
            set {
                plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// An argument of any other type becomes null through the as cast and so compares unequal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetPlantSharesRequest);
        }

        /// <summary>
        /// Nested messages go through object.Equals, so two nulls match and a null never matches a
        /// set message. Unknown fields take part too, so requests that differ only in fields this
        /// type cannot read are not equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetPlantSharesRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
            if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
            if (PlantId != other.PlantId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in only the fields that are set, skipping a null message and an
        /// empty id, so unset fields leave the hash unchanged just as they are written nowhere.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
            if (plantVersions_ != null) hash ^= PlantVersions.GetHashCode();
            if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
            return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        /// <summary>
        /// Each tag is the field number shifted left three bits, ORed with wire type 2 for
        /// length-delimited data: field 1 gives 10, field 2 gives 18 and field 3 gives 26. Fields
        /// go out in field-number order, followed by any unknown fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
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
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Each tag costs one byte because 10, 18 and 26 are below 128 and fit in a single varint
        /// byte, and the Compute helpers include the length prefix with the payload. Any change to
        /// InternalWriteTo needs the same change here, since the two must agree on every byte.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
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
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// Does nothing for a null argument. Nested messages are merged field by field into the
        /// existing ones rather than replaced, and an empty one is created first when this side has
        /// none. The id is copied only when the other's id is non-empty, so a merge can set the id
        /// but never clear it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetPlantSharesRequest other) {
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
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// ReadRawMessage hands the stream to InternalMergeFrom below, so parsing into an instance
        /// that already holds data merges into it rather than starting over.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// ReadTag returns 0 at the end of the input, which ends the loop. A message field seen
        /// twice is merged into the instance already read, while a repeated id simply overwrites
        /// the earlier one. Any other tag falls to the default case and is kept as an unknown
        /// field, including a known field number with another wire type, such as 24 for field 3
        /// sent as a varint.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                default:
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
                }
            }
        }

    }
}
