using GarlaVia;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace PelraRio.Grpc.Common.Model.V1
{
    [SuppressMessage("ReSharper", "ClassCannotBeInstantiated")]
    [SuppressMessage("ReSharper", "ParameterHidesMember")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "CheckNamespace")]
    [SuppressMessage("ReSharper", "DefaultMemberInitializer")]
    public sealed class DeleteTalvetorButtonRequest : IPlantRequest, IEntityWithClientInfo, IRequestValidable,
        IMessage<DeleteTalvetorButtonRequest>, IEquatable<DeleteTalvetorButtonRequest>,
        IDeepCloneable<DeleteTalvetorButtonRequest>, IBufferMessage
    {
        private static readonly MessageParser<DeleteTalvetorButtonRequest> _parser =
            new MessageParser<DeleteTalvetorButtonRequest>(() => new DeleteTalvetorButtonRequest());

        private UnknownFieldSet _unknownFields;

        public const int ClientInfoFieldNumber = 1;
        private ClientInfo clientInfo_;

        public const int PlantIdFieldNumber = 2;
        private string plantId_ = "";

        public const int PlantVersionsFieldNumber = 3;
        private PlantVersions plantVersions_;

        public const int ButtonIdFieldNumber = 4;
        private string buttonId_ = "";

        public bool IsValid()
        {
            return ClientInfo != null &&
                   FieldValidator.IsValidPlant(PlantId) &&
                   PlantVersions != null &&
                   !string.IsNullOrWhiteSpace(ButtonId);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<DeleteTalvetorButtonRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[13]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeleteTalvetorButtonRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeleteTalvetorButtonRequest(DeleteTalvetorButtonRequest other) : this()
        {
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantId_ = other.plantId_;
            plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
            buttonId_ = other.buttonId_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeleteTalvetorButtonRequest Clone()
        {
            return new DeleteTalvetorButtonRequest(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ClientInfo ClientInfo
        {
            get { return clientInfo_; }
            set { clientInfo_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string PlantId
        {
            get { return plantId_; }
            set { plantId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PlantVersions PlantVersions
        {
            get { return plantVersions_; }
            set { plantVersions_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string ButtonId
        {
            get { return buttonId_; }
            set { buttonId_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as DeleteTalvetorButtonRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(DeleteTalvetorButtonRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Equals(ClientInfo, other.ClientInfo)) return false;
            if (PlantId != other.PlantId) return false;
            if (!Equals(PlantVersions, other.PlantVersions)) return false;
            if (ButtonId != other.ButtonId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
            if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
            if (plantVersions_ != null) hash ^= PlantVersions.GetHashCode();
            if (ButtonId.Length != 0) hash ^= ButtonId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (clientInfo_ != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(ClientInfo);
            }
            if (PlantId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(PlantId);
            }
            if (plantVersions_ != null)
            {
                output.WriteRawTag(26);
                output.WriteMessage(PlantVersions);
            }
            if (ButtonId.Length != 0)
            {
                output.WriteRawTag(34);
                output.WriteString(ButtonId);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (clientInfo_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(ClientInfo);
            }
            if (PlantId.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(PlantId);
            }
            if (plantVersions_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(PlantVersions);
            }
            if (ButtonId.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(ButtonId);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(DeleteTalvetorButtonRequest other)
        {
            if (other == null)
            {
                return;
            }
            if (other.clientInfo_ != null)
            {
                if (clientInfo_ == null)
                {
                    ClientInfo = new ClientInfo();
                }
                ClientInfo.MergeFrom(other.ClientInfo);
            }
            if (other.PlantId.Length != 0)
            {
                PlantId = other.PlantId;
            }
            if (other.plantVersions_ != null)
            {
                if (plantVersions_ == null)
                {
                    PlantVersions = new PlantVersions();
                }
                PlantVersions.MergeFrom(other.PlantVersions);
            }
            if (other.ButtonId.Length != 0)
            {
                ButtonId = other.ButtonId;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        if (clientInfo_ == null)
                        {
                            ClientInfo = new ClientInfo();
                        }
                        input.ReadMessage(ClientInfo);
                        break;
                    case 18:
                        PlantId = input.ReadString();
                        break;
                    case 26:
                        if (plantVersions_ == null)
                        {
                            PlantVersions = new PlantVersions();
                        }
                        input.ReadMessage(PlantVersions);
                        break;
                    case 34:
                        ButtonId = input.ReadString();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
