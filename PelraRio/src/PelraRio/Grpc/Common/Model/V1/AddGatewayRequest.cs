/*
 * Defines a protobuf request message that carries client info, plant versions, a plant selector, a
 * tag, a remote, a list of controlled device ids and a tech flag, plus a hand-written IsValid
 * check. Bytes come in through Parser or MergeFrom(CodedInputStream), which route to
 * InternalMergeFrom, and go out through WriteTo, which routes to InternalWriteTo. CalculateSize
 * must agree with InternalWriteTo byte for byte. Clone, Equals, GetHashCode and both merge paths
 * walk the same seven fields plus any unknown fields kept from parsing, so adding a field means
 * updating each of them.
 */
namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed class AddGatewayRequest : Google.Protobuf.IMessage<global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest>,      IEntityWithClientInfo, IRequestValidable, IRequestWithPlantSelector, Google.Protobuf.IMessage,
        System.IEquatable<AddGatewayRequest>, Google.Protobuf.IDeepCloneable<AddGatewayRequest>, Google.Protobuf.IBufferMessage
    {
        /// <summary>
        /// Shared by all instances; the factory gives the parser a fresh empty message to fill for
        /// each parse.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<AddGatewayRequest> _parser = new Google.Protobuf.MessageParser<AddGatewayRequest>(() => new AddGatewayRequest());
        /// <summary>
        /// Stays null until an unrecognised field is read or merged in, so every use below checks
        /// for null first.
        /// </summary>
        private Google.Protobuf.UnknownFieldSet _unknownFields;

        public const int ClientInfoFieldNumber = 1;
        private ClientInfo clientInfo_;
        public const int PlantVersionsFieldNumber = 2;
        private PlantVersions plantVersions_;
        public const int PlantFieldNumber = 3;
        private PlantSelector plant_;
        public const int TagFieldNumber = 4;
        /// <summary>
        /// Starts empty rather than null, and the Tag setter rejects null, so code below can read
        /// Tag.Length without a null check.
        /// </summary>
        private string tag_ = "";
        public const int RemoteFieldNumber = 5;
        private PlantRemote remote_;
        public const int ControlledDeviceIdsFieldNumber = 6;
        /// <summary>
        /// Each list element is written with its own tag 50, which is field 6 shifted left three
        /// bits plus wire type 2 for length-delimited data.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<string> _repeated_controlledDeviceIds_codec = Google.Protobuf.FieldCodec.ForString(50);
        /// <summary>
        /// Readonly, with no setter on the property, so callers change the list in place and the
        /// instance is never replaced.
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<string> controlledDeviceIds_ = new Google.Protobuf.Collections.RepeatedField<string>();
        public const int IsTechFieldNumber = 7;
        private bool isTech_;

        /// <summary>
        /// Only IsValid lacks the generated-code attributes; it is not called by parsing or
        /// serialising, so a message can round-trip without passing it.
        /// </summary>
        public bool IsValid()
        {
            // The && chain short-circuits, so Plant is checked for null before PlantIdentifierCase
            // is read. A plant selector whose oneof case is None fails even though it is non-null.
            // PlantVersions, ControlledDeviceIds and IsTech are never checked, so an empty device
            // list is valid.
            return ClientInfo != null
                && GarlaVia.DeviceInfo.IsTalvetorGatewayTag(Tag)
                && Plant != null
                && Plant.PlantIdentifierCase != PlantSelector.PlantIdentifierOneofCase.None
                && Remote != null;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<AddGatewayRequest> Parser
        {
            get { return _parser; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            // The descriptor is looked up by position in the reflection class's MessageTypes list,
            // so it depends on this message staying at index 0 there.
            get { return GatewayConfigurationMessagesReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AddGatewayRequest()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AddGatewayRequest(AddGatewayRequest other) : this()
        {
            // Nested messages are cloned rather than shared, so editing the copy's ClientInfo,
            // PlantVersions, Plant or Remote leaves the source alone; null stays null.
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
            plant_ = other.plant_ != null ? other.plant_.Clone() : null;
            // Strings are immutable, so sharing the reference is enough.
            tag_ = other.tag_;
            remote_ = other.remote_ != null ? other.remote_.Clone() : null;
            // Cloning gives the copy its own list, so adding ids to one message does not show up
            // in the other.
            controlledDeviceIds_ = other.controlledDeviceIds_.Clone();
            isTech_ = other.isTech_;
            // Unknown fields from the source are carried over, so a cloned message writes them
            // back out just as the source would.
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AddGatewayRequest Clone()
        {
            return new AddGatewayRequest(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ClientInfo ClientInfo
        {
            get { return clientInfo_; }
            set { clientInfo_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PlantVersions PlantVersions
        {
            get { return plantVersions_; }
            set { plantVersions_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PlantSelector Plant
        {
            get { return plant_; }
            set { plant_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Tag
        {
            get { return tag_; }
            // A null value throws ArgumentNullException here, which keeps the empty-string default
            // invariant intact.
            set { tag_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public PlantRemote Remote
        {
            get { return remote_; }
            set { remote_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<string> ControlledDeviceIds
        {
            get { return controlledDeviceIds_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsTech
        {
            get { return isTech_; }
            set { isTech_ = value; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            // Any object that is not an AddGatewayRequest becomes null through the as cast and so
            // compares unequal.
            return Equals(other as AddGatewayRequest);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AddGatewayRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Nested messages are compared by value through their own Equals, and two null fields
            // count as equal.
            if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
            if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
            if (!object.Equals(Plant, other.Plant)) return false;
            if (Tag != other.Tag) return false;
            if (!object.Equals(Remote, other.Remote)) return false;
            // Repeated fields compare element by element in order, so the same ids in a different
            // order are not equal.
            if (!controlledDeviceIds_.Equals(other.controlledDeviceIds_)) return false;
            if (IsTech != other.IsTech) return false;
            // Unknown fields take part in equality, so two messages with identical known fields
            // can still differ.
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            // Fields left at their default are skipped, so a message with every field at its
            // default hashes to 1 XOR the empty list's hash. This stays consistent with Equals
            // because default fields compare equal too.
            int hash = 1;
            if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
            if (plantVersions_ != null) hash ^= PlantVersions.GetHashCode();
            if (plant_ != null) hash ^= Plant.GetHashCode();
            if (Tag.Length != 0) hash ^= Tag.GetHashCode();
            if (remote_ != null) hash ^= Remote.GetHashCode();
            hash ^= controlledDeviceIds_.GetHashCode();
            if (IsTech) hash ^= IsTech.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // WriteRawMessage calls back into InternalWriteTo below, which does the actual
            // encoding.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            // Each raw tag is the field number shifted left three bits plus the wire type, so
            // field 1 as a length-delimited message gives 1*8+2 = 10. Fields are written in
            // field-number order, and null messages are left off the wire entirely.
            if (clientInfo_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(ClientInfo);
            }
            if (plantVersions_ != null)
            {
                output.WriteRawTag(18);
                output.WriteMessage(PlantVersions);
            }
            if (plant_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(Plant);
            }
            // Proto3 omits default scalars, so an empty Tag and a false IsTech are not written and
            // read back as the same defaults.
            if (Tag.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(Tag);
            }
            if (remote_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(Remote);
            }
            // Writes one tag-50 entry per id and writes nothing when the list is empty.
            controlledDeviceIds_.WriteTo(ref output, _repeated_controlledDeviceIds_codec);
            if (IsTech)
            {
                // 56 is field 7 with wire type 0 for varint: 7*8+0.
                output.WriteRawTag(56);
                output.WriteBool(IsTech);
            }
            if (_unknownFields != null)
            {
                // Unknown fields go last so that bytes this message did not recognise survive a
                // parse-and-write round trip.
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (clientInfo_ != null)
            {
                // All field numbers are 15 or below, so every tag fits in a single varint byte;
                // hence the constant 1 added for each present field.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(ClientInfo);
            }
            if (plantVersions_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(PlantVersions);
            }
            if (plant_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Plant);
            }
            if (Tag.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Tag);
            }
            if (remote_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Remote);
            }
            size += controlledDeviceIds_.CalculateSize(_repeated_controlledDeviceIds_codec);
            if (IsTech)
            {
                // One byte for tag 56 plus one byte for the varint-encoded true.
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AddGatewayRequest other)
        {
            // A null source is ignored rather than throwing.
            if (other == null)
            {
                return;
            }
            if (other.clientInfo_ != null)
            {
                // Singular message fields merge recursively into the existing instance instead of
                // replacing it, creating an empty one first when this side has none.
                if (clientInfo_ == null)
                {
                    ClientInfo = new ClientInfo();
                }
                ClientInfo.MergeFrom(other.ClientInfo);
            }
            if (other.plantVersions_ != null)
            {
                if (plantVersions_ == null)
                {
                    PlantVersions = new PlantVersions();
                }
                PlantVersions.MergeFrom(other.PlantVersions);
            }
            if (other.plant_ != null)
            {
                if (plant_ == null)
                {
                    Plant = new PlantSelector();
                }
                Plant.MergeFrom(other.Plant);
            }
            // Scalars are overwritten only when the source holds a non-default value: if this Tag
            // is "a" and the source Tag is "", the result stays "a".
            if (other.Tag.Length != 0)
            {
                Tag = other.Tag;
            }
            if (other.remote_ != null)
            {
                if (remote_ == null)
                {
                    Remote = new PlantRemote();
                }
                Remote.MergeFrom(other.Remote);
            }
            // The source's ids are appended after the existing ones, and duplicates are kept.
            controlledDeviceIds_.Add(other.controlledDeviceIds_);
            // A false source value never clears a true IsTech here, because false is
            // indistinguishable from unset.
            if (other.IsTech)
            {
                IsTech = other.IsTech;
            }
            // Combines both sets of unknown fields, creating a set only if one side has any.
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            // ReadRawMessage calls back into InternalMergeFrom below.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop; fields may arrive in
            // any order and may repeat.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        // Unrecognised tags, including known fields sent with an unexpected wire
                        // type, are stored instead of dropped so they can be written out again.
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                    {
                        // A second occurrence of the same message field merges into the instance
                        // already read rather than replacing it, in line with protobuf merge
                        // rules.
                        if (clientInfo_ == null)
                        {
                            ClientInfo = new ClientInfo();
                        }
                        input.ReadMessage(ClientInfo);
                        break;
                    }
                    case 18:
                    {
                        if (plantVersions_ == null)
                        {
                            PlantVersions = new PlantVersions();
                        }
                        input.ReadMessage(PlantVersions);
                        break;
                    }
                    case 26:
                    {
                        if (plant_ == null)
                        {
                            Plant = new PlantSelector();
                        }
                        input.ReadMessage(Plant);
                        break;
                    }
                    case 34:
                    {
                        // A repeated string field on the wire overwrites the earlier value, so the
                        // last one wins.
                        Tag = input.ReadString();
                        break;
                    }
                    case 42:
                    {
                        if (remote_ == null)
                        {
                            Remote = new PlantRemote();
                        }
                        input.ReadMessage(Remote);
                        break;
                    }
                    case 50:
                    {
                        // Each tag-50 entry appends one id, so ids accumulate across the stream
                        // and across repeated MergeFrom calls.
                        controlledDeviceIds_.AddEntriesFrom(ref input, _repeated_controlledDeviceIds_codec);
                        break;
                    }
                    case 56:
                    {
                        // The last occurrence wins, and an explicit false on the wire does reset
                        // the flag, unlike MergeFrom(AddGatewayRequest).
                        IsTech = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
