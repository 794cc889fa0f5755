using GarlaVia;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed class ApplyEnoceanButtonConfigurationRequest : IPlantRequest, IEntityWithClientInfo, IRequestValidable, IMessage<ApplyEnoceanButtonConfigurationRequest>, IMessage, IEquatable<ApplyEnoceanButtonConfigurationRequest>, IDeepCloneable<ApplyEnoceanButtonConfigurationRequest>, IBufferMessage
    {
        private static readonly MessageParser<ApplyEnoceanButtonConfigurationRequest> _parser = new MessageParser<ApplyEnoceanButtonConfigurationRequest>(() => new ApplyEnoceanButtonConfigurationRequest());
        private UnknownFieldSet _unknownFields;

        public const int ClientInfoFieldNumber = 1;
        private ClientInfo clientInfo_;
        public const int PlantIdFieldNumber = 2;
        private string plantId_ = "";
        public const int PlantVersionsFieldNumber = 3;
        private PlantVersions plantVersions_;
        public const int ButtonIdFieldNumber = 4;
        private string buttonId_ = "";
        public const int QrCodeFieldNumber = 5;
        private string qrCode_ = "";

        public bool IsValid()
        {
            return
                ClientInfo != null &&
                PlantVersions != null &&
                FieldValidator.IsValidPlant(PlantId) &&
                FieldValidator.IsValidDeviceId(ButtonId) &&
                !String.IsNullOrEmpty(QrCode);
                
        }

        public string ButtonSecret
        {
            get
            {
                return Convert.ToBase64String(DeviceSupport.GetDeviceButtonSecret(QrCode));
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<ApplyEnoceanButtonConfigurationRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[20]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ApplyEnoceanButtonConfigurationRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ApplyEnoceanButtonConfigurationRequest(ApplyEnoceanButtonConfigurationRequest other) : this()
        {
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantId_ = other.plantId_;
            plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
            buttonId_ = other.buttonId_;
            qrCode_ = other.qrCode_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ApplyEnoceanButtonConfigurationRequest Clone()
        {
            return new ApplyEnoceanButtonConfigurationRequest(this);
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
        public string QrCode
        {
            get { return qrCode_; }
            set { qrCode_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ApplyEnoceanButtonConfigurationRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(ApplyEnoceanButtonConfigurationRequest other)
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
            if (PlantId != other.PlantId) return false;
            if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
            if (ButtonId != other.ButtonId) return false;
            if (QrCode != other.QrCode) return false;
            return object.Equals(_unknownFields, other._unknownFields);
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
            if (QrCode.Length != 0) hash ^= QrCode.GetHashCode();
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
            if (QrCode.Length != 0)
            {
                output.WriteRawTag(42);
                output.WriteString(QrCode);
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
            if (QrCode.Length != 0)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(QrCode);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(ApplyEnoceanButtonConfigurationRequest other)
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
            if (other.QrCode.Length != 0)
            {
                QrCode = other.QrCode;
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
                            PlantId = input.ReadString();
                            break;
                        }
                    case 26:
                        {
                            if (plantVersions_ == null)
                            {
                                PlantVersions = new PlantVersions();
                            }
                            input.ReadMessage(PlantVersions);
                            break;
                        }
                    case 34:
                        {
                            ButtonId = input.ReadString();
                            break;
                        }
                    case 42:
                        {
                            QrCode = input.ReadString();
                            break;
                        }
                }
            }
        }
    }

    public sealed class ApplyTalvetorButtonConfigurationRequest : IPlantRequest, IEntityWithClientInfo, IRequestValidable, IMessage<ApplyTalvetorButtonConfigurationRequest>, IMessage, IEquatable<ApplyTalvetorButtonConfigurationRequest>, IDeepCloneable<ApplyTalvetorButtonConfigurationRequest>, IBufferMessage
    {
        private static readonly MessageParser<ApplyTalvetorButtonConfigurationRequest> _parser = new MessageParser<ApplyTalvetorButtonConfigurationRequest>(() => new ApplyTalvetorButtonConfigurationRequest());
        private static readonly FieldCodec<string> _single_buttonAddress_codec = FieldCodec.ForClassWrapper<string>(42);
        private static readonly FieldCodec<int?> _single_firmwareVersion_codec = FieldCodec.ForStructWrapper<int>(50);
        private UnknownFieldSet _unknownFields;

        public const int ClientInfoFieldNumber = 1;
        private ClientInfo clientInfo_;
        public const int PlantIdFieldNumber = 2;
        private string plantId_ = "";
        public const int PlantVersionsFieldNumber = 3;
        private PlantVersions plantVersions_;
        public const int ButtonIdFieldNumber = 4;
        private string buttonId_ = "";
        public const int ButtonAddressFieldNumber = 5;
        private string buttonAddress_;
        public const int FirmwareVersionFieldNumber = 6;
        private int? firmwareVersion_;

        public bool IsValid()
        {
            return
                ClientInfo != null &&
                PlantVersions != null &&
                FieldValidator.IsValidPlant(PlantId) &&
                FieldValidator.IsValidDeviceId(ButtonId);

        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<ApplyTalvetorButtonConfigurationRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[15]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ApplyTalvetorButtonConfigurationRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ApplyTalvetorButtonConfigurationRequest(ApplyTalvetorButtonConfigurationRequest other) : this()
        {
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantId_ = other.plantId_;
            plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
            buttonId_ = other.buttonId_;
            ButtonAddress = other.ButtonAddress;
            FirmwareVersion = other.FirmwareVersion;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ApplyTalvetorButtonConfigurationRequest Clone()
        {
            return new ApplyTalvetorButtonConfigurationRequest(this);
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
        public string ButtonAddress
        {
            get { return buttonAddress_; }
            set { buttonAddress_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int? FirmwareVersion
        {
            get { return firmwareVersion_; }
            set { firmwareVersion_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ApplyTalvetorButtonConfigurationRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(ApplyTalvetorButtonConfigurationRequest other)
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
            if (PlantId != other.PlantId) return false;
            if (!object.Equals(PlantVersions, other.PlantVersions)) return false;
            if (ButtonId != other.ButtonId) return false;
            if (ButtonAddress != other.ButtonAddress) return false;
            if (FirmwareVersion != other.FirmwareVersion) return false;
            return object.Equals(_unknownFields, other._unknownFields);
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
            if (buttonAddress_ != null) hash ^= ButtonAddress.GetHashCode();
            if (firmwareVersion_.HasValue) hash ^= FirmwareVersion.GetHashCode();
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
            if (buttonAddress_ != null)
            {
                _single_buttonAddress_codec.WriteTagAndValue(ref output, ButtonAddress);
            }
            if (firmwareVersion_.HasValue)
            {
                _single_firmwareVersion_codec.WriteTagAndValue(ref output, FirmwareVersion);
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
            if (buttonAddress_ != null)
            {
                size += _single_buttonAddress_codec.CalculateSizeWithTag(ButtonAddress);
            }
            if (firmwareVersion_.HasValue)
            {
                size += _single_firmwareVersion_codec.CalculateSizeWithTag(FirmwareVersion);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(ApplyTalvetorButtonConfigurationRequest other)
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
            if (other.buttonAddress_ != null)
            {
                if (buttonAddress_ == null || other.ButtonAddress != "")
                {
                    ButtonAddress = other.ButtonAddress;
                }
            }
            if (other.firmwareVersion_.HasValue)
            {
                if (!firmwareVersion_.HasValue || other.FirmwareVersion != 0)
                {
                    FirmwareVersion = other.FirmwareVersion;
                }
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
                            PlantId = input.ReadString();
                            break;
                        }
                    case 26:
                        {
                            if (plantVersions_ == null)
                            {
                                PlantVersions = new PlantVersions();
                            }
                            input.ReadMessage(PlantVersions);
                            break;
                        }
                    case 34:
                        {
                            ButtonId = input.ReadString();
                            break;
                        }
                    case 42:
                        {
                            string value = _single_buttonAddress_codec.Read(ref input);
                            if (buttonAddress_ == null || value != "")
                            {
                                ButtonAddress = value;
                            }
                            break;
                        }
                    case 50:
                        {
                            int? value = _single_firmwareVersion_codec.Read(ref input);
                            if (!firmwareVersion_.HasValue || value != 0)
                            {
                                FirmwareVersion = value;
                            }
                            break;
                        }
                }
            }
        }
    }

}
