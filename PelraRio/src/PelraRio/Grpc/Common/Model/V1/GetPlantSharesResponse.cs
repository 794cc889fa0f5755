/*
 * Carries the reply that lists the shares of one installation and converts it to and from the
 * protobuf wire format. The reply holds a result enum, a failure reason enum and a list of share
 * messages. Parser creates an empty reply and fills it through InternalMergeFrom, and WriteTo goes
 * through InternalWriteTo, which CalculateSize must match byte for byte. The share list is a
 * single readonly collection that exists from construction, so it is never null and callers change
 * it in place rather than replacing it. Enum value 0 is treated as unset, and unrecognised tags
 * are kept in _unknownFields for writing back.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace PelraRio.Grpc.Common.Model.V1 {
    /// <summary>
    /// //////// GetPlantShares ////////
    /// </summary>
    public sealed class GetPlantSharesResponse : IResponse, pb::IMessage<GetPlantSharesResponse>, pb::IBufferMessage {
        /// <summary>
        /// Each parse fills a fresh empty reply made by this factory.
        /// </summary>
        private static readonly pb::MessageParser<GetPlantSharesResponse> _parser = new pb::MessageParser<GetPlantSharesResponse>(() => new GetPlantSharesResponse());
        /// <summary>
        /// Null until an unrecognised tag is read or merged in.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<GetPlantSharesResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::Reflection.MessageDescriptor Descriptor {
            get { return global::PelraRio.Grpc.Common.Model.V1.YouShareMessagesReflection.Descriptor.MessageTypes[3]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPlantSharesResponse() {
        }

        /// <summary>
        /// The enums are copied by value, and RepeatedField.Clone deep-clones each share, so
        /// editing shares in the copy leaves the source untouched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPlantSharesResponse(GetPlantSharesResponse other) : this() {
            requestResult_ = other.requestResult_;
            failReason_ = other.failReason_;
            shares_ = other.shares_.Clone();
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public GetPlantSharesResponse Clone() {
            return new GetPlantSharesResponse(this);
        }

        /// <summary>Field number for the "requestResult" field.</summary>
        public const int RequestResultFieldNumber = 1;
        private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = 0;
        /// <summary>
        /// As with FailReason below, 0 is the default and is never written, so it cannot be told
        /// apart from an absent value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::PelraRio.Grpc.Common.Model.V1.RequestResult RequestResult {
            get { return requestResult_; }
            set {
                requestResult_ = value;
            }
        }

        /// <summary>Field number for the "failReason" field.</summary>
        public const int FailReasonFieldNumber = 2;
        private global::PelraRio.Grpc.Common.Model.V1.FailReason failReason_ = 0;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public global::PelraRio.Grpc.Common.Model.V1.FailReason FailReason {
            get { return failReason_; }
            set {
                failReason_ = value;
            }
        }

        /// <summary>Field number for the "shares" field.</summary>
        public const int SharesFieldNumber = 3;
        /// <summary>
        /// Tag 26 is field 3 with wire type 2: 3 shifted left three bits is 24, plus 2 gives 26.
        /// The codec writes that tag before every share and uses Share.Parser to read each one
        /// back.
        /// </summary>
        private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.Share> _repeated_shares_codec
            = pb::FieldCodec.ForMessage(26, global::PelraRio.Grpc.Common.Model.V1.Share.Parser);
        /// <summary>
        /// Readonly and created up front, so the list is never null, and an empty list writes
        /// nothing to the wire.
        /// </summary>
        private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Share> shares_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Share>();
        /// <summary>
        /// There is no setter, so callers add, remove or clear items on the returned collection
        /// itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Share> Shares {
            get { return shares_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as GetPlantSharesResponse);
        }

        /// <summary>
        /// Shares are compared element by element in order, so the same shares in a different order
        /// make the replies unequal. Unknown fields are compared too.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(GetPlantSharesResponse other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (RequestResult != other.RequestResult) return false;
            if (FailReason != other.FailReason) return false;
            if(!shares_.Equals(other.shares_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Unlike the enums, the share list always contributes to the hash, even when it is empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (RequestResult != 0) hash ^= RequestResult.GetHashCode();
            if (FailReason != 0) hash ^= FailReason.GetHashCode();
            hash ^= shares_.GetHashCode();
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
        /// The enums use wire type 0, giving tags 8 and 16. Each share is then written as its own
        /// tag-26 entry with a length prefix, in list order, and unknown fields go last.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
            shares_.WriteTo(ref output, _repeated_shares_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// The codec counts one tag byte, a length varint and the message bytes for every share.
        /// For example, two shares of 5 bytes each take 2 × (1 + 1 + 5) = 14 bytes, on top of one
        /// tag byte plus the value for each non-zero enum.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (RequestResult != 0) {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RequestResult);
            }
            if (FailReason != 0) {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) FailReason);
            }
            size += shares_.CalculateSize(_repeated_shares_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// A null argument does nothing, and non-zero enums overwrite the current ones. Shares are
        /// appended after the existing ones and never matched or deduplicated, so merging the same
        /// reply twice lists its shares twice.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(GetPlantSharesResponse other) {
            if (other == null) {
                return;
            }
            if (other.RequestResult != 0) {
                RequestResult = other.RequestResult;
            }
            if (other.FailReason != 0) {
                FailReason = other.FailReason;
            }
            shares_.Add(other.shares_);
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Passes the stream to InternalMergeFrom, so reading into a reply that already has shares
        /// appends to them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// Loops until ReadTag returns 0 at the end of the input. Each tag-26 entry adds one share
        /// to the end of the list, so shares need not be contiguous on the wire and keep their
        /// input order. Enum numbers are cast without checking that they name a member, and other
        /// tags go to the unknown fields.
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
                case 8: {
                    RequestResult = (global::PelraRio.Grpc.Common.Model.V1.RequestResult) input.ReadEnum();
                    break;
                }
                case 16: {
                    FailReason = (global::PelraRio.Grpc.Common.Model.V1.FailReason) input.ReadEnum();
                    break;
                }
                case 26: {
                    shares_.AddEntriesFrom(ref input, _repeated_shares_codec);
                    break;
                }
                }
            }
        }

    }
}
