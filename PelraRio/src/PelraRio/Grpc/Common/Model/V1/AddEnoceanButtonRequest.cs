using System.CodeDom.Compiler;
using System.Diagnostics;
using GarlaVia;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace PelraRio.Grpc.Common.Model.V1
{
    /// <summary>
    ///     Add EnOcean button request message
    /// </summary>
    public sealed class AddEnoceanButtonRequest : IEntityWithClientInfo, IRequestValidable, IRequestWithPlantSelector, IMessage<AddEnoceanButtonRequest>, IBufferMessage
    {
        #region IRequestValidable

        public bool IsValid()
        {
            return ClientInfo != null
                   && Plant != null
                   && Plant.PlantIdentifierCase != PlantSelector.PlantIdentifierOneofCase.None
                   && IsValidButton();
        }

        private bool IsValidButton()
        {
            return Button != null && Button.Type == "ENOCEAN4" && !string.IsNullOrWhiteSpace(Button.Name);
        }

        #endregion

        public const int ClientInfoFieldNumber = 1;
        public const int PlantVersionsFieldNumber = 2;
        public const int PlantFieldNumber = 3;
        public const int ButtonFieldNumber = 4;
        public const int TargetDevicesFieldNumber = 5;
        public const int TargetScenariosFieldNumber = 6;
        public const int IsTechFieldNumber = 7;

        private static readonly MessageParser<AddEnoceanButtonRequest> _parser = new MessageParser<AddEnoceanButtonRequest>(() => new AddEnoceanButtonRequest());
        private static readonly FieldCodec<TargetDevice> _repeated_targetDevices_codec = FieldCodec.ForMessage(42, TargetDevice.Parser);
        private static readonly FieldCodec<TargetScenario> _repeated_targetScenarios_codec = FieldCodec.ForMessage(50, TargetScenario.Parser);

        private UnknownFieldSet _unknownFields;
        private ClientInfo clientInfo_;
        private PlantVersions plantVersions_;
        private PlantSelector plant_;
        private EnoceanButtonAdd button_;
        private readonly RepeatedField<TargetDevice> targetDevices_ = new RepeatedField<TargetDevice>();
        private readonly RepeatedField<TargetScenario> targetScenarios_ = new RepeatedField<TargetScenario>();
        private bool isTech_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<AddEnoceanButtonRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[18]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AddEnoceanButtonRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AddEnoceanButtonRequest(AddEnoceanButtonRequest other) : this()
        {
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
            plant_ = other.plant_ != null ? other.plant_.Clone() : null;
            button_ = other.button_ != null ? other.button_.Clone() : null;
            targetDevices_ = other.targetDevices_.Clone();
            targetScenarios_ = other.targetScenarios_.Clone();
            isTech_ = other.isTech_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AddEnoceanButtonRequest Clone()
        {
            return new AddEnoceanButtonRequest(this);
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
        public PlantVersions PlantVersions
        {
            get { return plantVersions_; }
            set { plantVersions_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public PlantSelector Plant
        {
            get { return plant_; }
            set { plant_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public EnoceanButtonAdd Button
        {
            get { return button_; }
            set { button_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<TargetDevice> TargetDevices
        {
            get { return targetDevices_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<TargetScenario> TargetScenarios
        {
            get { return targetScenarios_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsTech
        {
            get { return isTech_; }
            set { isTech_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as AddEnoceanButtonRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(AddEnoceanButtonRequest other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
            if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
            if (!object.Equals(Plant, other.Plant)) return false;
            if (!object.Equals(Button, other.Button)) return false;
            if (!targetDevices_.Equals(other.targetDevices_)) return false;
            if (!targetScenarios_.Equals(other.targetScenarios_)) return false;
            if (IsTech != other.IsTech) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
            if (plantVersions_ != null) hash ^= PlantVersions.GetHashCode();
            if (plant_ != null) hash ^= Plant.GetHashCode();
            if (button_ != null) hash ^= Button.GetHashCode();
            hash ^= targetDevices_.GetHashCode();
            hash ^= targetScenarios_.GetHashCode();
            if (IsTech) hash ^= IsTech.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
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
            if (button_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(Button);
            }
            targetDevices_.WriteTo(ref output, _repeated_targetDevices_codec);
            targetScenarios_.WriteTo(ref output, _repeated_targetScenarios_codec);
            if (IsTech)
            {
                output.WriteRawTag(56);
                output.WriteBool(IsTech);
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
            if (plantVersions_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(PlantVersions);
            }
            if (plant_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Plant);
            }
            if (button_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Button);
            }
            size += targetDevices_.CalculateSize(_repeated_targetDevices_codec);
            size += targetScenarios_.CalculateSize(_repeated_targetScenarios_codec);
            if (IsTech)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(AddEnoceanButtonRequest other)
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
            if (other.button_ != null)
            {
                if (button_ == null)
                {
                    Button = new EnoceanButtonAdd();
                }
                Button.MergeFrom(other.Button);
            }
            targetDevices_.Add(other.targetDevices_);
            targetScenarios_.Add(other.targetScenarios_);
            if (other.IsTech)
            {
                IsTech = other.IsTech;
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
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10:
                    {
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
                        if (button_ == null)
                        {
                            Button = new EnoceanButtonAdd();
                        }
                        input.ReadMessage(Button);
                        break;
                    }
                    case 42:
                    {
                        targetDevices_.AddEntriesFrom(ref input, _repeated_targetDevices_codec);
                        break;
                    }
                    case 50:
                    {
                        targetScenarios_.AddEntriesFrom(ref input, _repeated_targetScenarios_codec);
                        break;
                    }
                    case 56:
                    {
                        IsTech = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
