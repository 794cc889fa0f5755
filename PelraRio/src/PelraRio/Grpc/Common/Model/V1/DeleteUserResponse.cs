/*
 * Carries the reply to deleting a user account, a result value and a failure reason, both enums,
 * and converts it to and from the protobuf wire format. Parser builds an empty instance and fills
 * it through InternalMergeFrom. WriteTo goes through InternalWriteTo, whose byte count
 * CalculateSize must match exactly. An enum value of 0 is the default and is treated as unset
 * everywhere: it is not written, not hashed and not copied by a merge. Unrecognised tags are held
 * in _unknownFields and written back unchanged.
 */
using pb = global::Google.Protobuf;

namespace PelraRio.Grpc.Common.Model.V1 {
    /// <summary>
    /// //////// DeleteUser ////////
    /// </summary>
    public sealed class DeleteUserResponse : IResponse, pb::IMessage<DeleteUserResponse>, pb::IBufferMessage {
        /// <summary>
        /// Each parse starts from a new empty response made by this factory.
        /// </summary>
        private static readonly pb::MessageParser<DeleteUserResponse> _parser = new pb::MessageParser<DeleteUserResponse>(() => new DeleteUserResponse());
        /// <summary>
        /// Null until an unrecognised tag is read or merged in, and each use checks for null first.
        /// </summary>
        private global::Google.Protobuf.UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::MessageParser<DeleteUserResponse> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public static pb::Reflection.MessageDescriptor Descriptor {
            get { return global::PelraRio.Grpc.Common.Model.V1.YouShareMessagesReflection.Descriptor.MessageTypes[8]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public DeleteUserResponse() {
        }

        /// <summary>
        /// Both enums are value types, so plain assignment gives an independent copy, and only the
        /// unknown fields need cloning.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public DeleteUserResponse(DeleteUserResponse other) : this() {
            requestResult_ = other.requestResult_;
            failReason_ = other.failReason_;
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public DeleteUserResponse Clone() {
            return new DeleteUserResponse(this);
        }

        /// <summary>Field number for the "requestResult" field.</summary>
        public const int RequestResultFieldNumber = 1;
        private global::PelraRio.Grpc.Common.Model.V1.RequestResult requestResult_ = 0;
        /// <summary>
        /// Because 0 is never written, a reply whose result is 0 reads back the same as one with no
        /// result at all; the same holds for FailReason below.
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

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as DeleteUserResponse);
        }

        /// <summary>
        /// Enum fields compare by value and unknown fields take part, so two replies that differ
        /// only in fields this type cannot read are not equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public bool Equals(DeleteUserResponse other) {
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

        /// <summary>
        /// Starts at 1 and XORs in only non-zero enums, keeping to the rule that 0 means unset.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (RequestResult != 0) hash ^= RequestResult.GetHashCode();
            if (FailReason != 0) hash ^= FailReason.GetHashCode();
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
        /// Each tag combines the field number shifted left three bits with wire type 0 for varints:
        /// field 1 gives 8 and field 2 gives 16. Enum values are written as their int value.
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
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        /// <summary>
        /// Each tag is one byte, and ComputeEnumSize gives the varint length of the value: for
        /// example, 1 byte for values up to 127 and 2 bytes for 128 to 16383. This must stay in
        /// step with InternalWriteTo.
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
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        /// <summary>
        /// A null argument is ignored. Only non-zero values from the other reply are copied, so a
        /// merge can never reset a field back to 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(DeleteUserResponse other) {
            if (other == null) {
                return;
            }
            if (other.RequestResult != 0) {
                RequestResult = other.RequestResult;
            }
            if (other.FailReason != 0) {
                FailReason = other.FailReason;
            }
            _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Passes the stream to InternalMergeFrom, so existing values are overwritten only by
        /// fields present in the input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        /// <summary>
        /// Loops until ReadTag returns 0 at the end of the input. The integer from ReadEnum is cast
        /// straight to the enum type, so a number with no named member is kept as is rather than
        /// rejected. A field that appears more than once keeps the last value, and any other tag
        /// goes to the unknown fields.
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
                }
            }
        }

    }
}
