using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using V1 = PelraRio.Grpc.Common.Model.V1;
using PelraRio.Common.Models;

namespace PelraRio.Grpc.Common.Model.V1 {
    /// <summary>Holder for reflection information generated from command_messages.proto</summary>
    public static partial class BlissCommandMessagesReflection {
    }
    #region Messages
    // INFO 네이밍 룰
    // 1. 요청 응답 같이 공용
    // {Purpose}CommandMessage 를 사용함
    // 2. 요청용
    // {Purpose}CommandRequest 를 사용함
    // 3. 응답용
    // {Purpose}CommandResponse 를 사용함
    public sealed class SetSeasonCommandRequest : IEntityWithClientInfo, IRequestWithDeviceInfoValidable, IRequestValidable, IRequestWithDeviceInfo, IMessage<SetSeasonCommandRequest>, IEquatable<SetSeasonCommandRequest>, IDeepCloneable<SetSeasonCommandRequest>, IBufferMessage {

        public bool IsValid() {
            return ClientInfo != null && ((IRequestWithDeviceInfo)this).IsValidDevice();
        }

        private static readonly MessageParser<SetSeasonCommandRequest> _parser = new MessageParser<SetSeasonCommandRequest>(() => new SetSeasonCommandRequest());
        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageParser<SetSeasonCommandRequest> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor {
            get { return BlissCommandMessagesReflection.Descriptor.MessageTypes[20]; }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SetSeasonCommandRequest() {
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SetSeasonCommandRequest(SetSeasonCommandRequest other) : this() {
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantId_ = other.plantId_;
            deviceTag_ = other.deviceTag_;
            deviceId_ = other.deviceId_;
            GatewayId = other.GatewayId;
            deviceFirmwareVersion_ = other.deviceFirmwareVersion_;
            gatewayFirmwareVersion_ = other.gatewayFirmwareVersion_;
            deviceSerialNumber_ = other.deviceSerialNumber_;
            season_ = other.season_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public SetSeasonCommandRequest Clone() {
            return new SetSeasonCommandRequest(this);
        }

        /// <summary>Field number for the "client_info" field.</summary>
        public const int ClientInfoFieldNumber = 1;
        private ClientInfo clientInfo_;
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ClientInfo ClientInfo {
            get { return clientInfo_; }
            set {
                clientInfo_ = value;
            }
        }

        /// <summary>Field number for the "plant_id" field.</summary>
        public const int PlantIdFieldNumber = 2;
        private string plantId_ = "";
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string PlantId {
            get { return plantId_; }
            set {
                plantId_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "device_tag" field.</summary>
        public const int DeviceTagFieldNumber = 3;
        private string deviceTag_ = "";
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DeviceTag {
            get { return deviceTag_; }
            set {
                deviceTag_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "device_id" field.</summary>
        public const int DeviceIdFieldNumber = 4;
        private string deviceId_ = "";
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DeviceId {
            get { return deviceId_; }
            set {
                deviceId_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "gateway_id" field.</summary>
        public const int GatewayIdFieldNumber = 5;
        private static readonly FieldCodec<string> _single_gatewayId_codec = FieldCodec.ForClassWrapper<string>(42);
        private string gatewayId_;
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string GatewayId {
            get { return gatewayId_; }
            set {
                gatewayId_ = value;
            }
        }

        /// <summary>Field number for the "device_firmware_version" field.</summary>
        public const int DeviceFirmwareVersionFieldNumber = 6;
        private int deviceFirmwareVersion_;
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int DeviceFirmwareVersion {
            get { return deviceFirmwareVersion_; }
            set {
                deviceFirmwareVersion_ = value;
            }
        }

        /// <summary>Field number for the "gateway_firmware_version" field.</summary>
        public const int GatewayFirmwareVersionFieldNumber = 7;
        private int gatewayFirmwareVersion_;
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int GatewayFirmwareVersion {
            get { return gatewayFirmwareVersion_; }
            set {
                gatewayFirmwareVersion_ = value;
            }
        }

        /// <summary>Field number for the "device_serial_number" field.</summary>
        public const int DeviceSerialNumberFieldNumber = 8;
        private string deviceSerialNumber_ = "";
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DeviceSerialNumber {
            get { return deviceSerialNumber_; }
            set {
                deviceSerialNumber_ = ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "season" field.</summary>
        public const int SeasonFieldNumber = 9;
        private Season season_;
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Season Season {
            get { return season_; }
            set {
                season_ = value;
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as SetSeasonCommandRequest);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(SetSeasonCommandRequest other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
            if (PlantId != other.PlantId) return false;
            if (DeviceTag != other.DeviceTag) return false;
            if (DeviceId != other.DeviceId) return false;
            if (GatewayId != other.GatewayId) return false;
            if (DeviceFirmwareVersion != other.DeviceFirmwareVersion) return false;
            if (GatewayFirmwareVersion != other.GatewayFirmwareVersion) return false;
            if (DeviceSerialNumber != other.DeviceSerialNumber) return false;
            if (Season != other.Season) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
            if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
            if (DeviceTag.Length != 0) hash ^= DeviceTag.GetHashCode();
            if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
            if (gatewayId_ != null) hash ^= GatewayId.GetHashCode();
            if (DeviceFirmwareVersion != 0) hash ^= DeviceFirmwareVersion.GetHashCode();
            if (GatewayFirmwareVersion != 0) hash ^= GatewayFirmwareVersion.GetHashCode();
            if (DeviceSerialNumber.Length != 0) hash ^= DeviceSerialNumber.GetHashCode();
            if (Season != default(Season)) hash ^= Season.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (clientInfo_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(ClientInfo);
            }
            if (PlantId.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(PlantId);
            }
            if (DeviceTag.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(DeviceTag);
            }
            if (DeviceId.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(DeviceId);
            }
            if (gatewayId_ != null) {
                _single_gatewayId_codec.WriteTagAndValue(ref output, GatewayId);
            }
            if (DeviceFirmwareVersion != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(DeviceFirmwareVersion);
            }
            if (GatewayFirmwareVersion != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(GatewayFirmwareVersion);
            }
            if (DeviceSerialNumber.Length != 0) {
                output.WriteRawTag(66);
                output.WriteString(DeviceSerialNumber);
            }
            if (Season != default(Season)) {
                output.WriteRawTag(72);
                output.WriteEnum((int) Season);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (clientInfo_ != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(ClientInfo);
            }
            if (PlantId.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(PlantId);
            }
            if (DeviceTag.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(DeviceTag);
            }
            if (DeviceId.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(DeviceId);
            }
            if (gatewayId_ != null) {
                size += _single_gatewayId_codec.CalculateSizeWithTag(GatewayId);
            }
            if (DeviceFirmwareVersion != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(DeviceFirmwareVersion);
            }
            if (GatewayFirmwareVersion != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(GatewayFirmwareVersion);
            }
            if (DeviceSerialNumber.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(DeviceSerialNumber);
            }
            if (Season != default(Season)) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) Season);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(SetSeasonCommandRequest other) {
            if (other == null) {
                return;
            }
            if (other.clientInfo_ != null) {
                if (clientInfo_ == null) {
                    ClientInfo = new ClientInfo();
                }
                ClientInfo.MergeFrom(other.ClientInfo);
            }
            if (other.PlantId.Length != 0) {
                PlantId = other.PlantId;
            }
            if (other.DeviceTag.Length != 0) {
                DeviceTag = other.DeviceTag;
            }
            if (other.DeviceId.Length != 0) {
                DeviceId = other.DeviceId;
            }
            if (other.gatewayId_ != null) {
                if (gatewayId_ == null || other.GatewayId != "") {
                    GatewayId = other.GatewayId;
                }
            }
            if (other.DeviceFirmwareVersion != 0) {
                DeviceFirmwareVersion = other.DeviceFirmwareVersion;
            }
            if (other.GatewayFirmwareVersion != 0) {
                GatewayFirmwareVersion = other.GatewayFirmwareVersion;
            }
            if (other.DeviceSerialNumber.Length != 0) {
                DeviceSerialNumber = other.DeviceSerialNumber;
            }
            if (other.Season != default(Season)) {
                Season = other.Season;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        if (clientInfo_ == null) {
                            ClientInfo = new ClientInfo();
                        }
                        input.ReadMessage(ClientInfo);
                        break;
                    }
                    case 18: {
                        PlantId = input.ReadString();
                        break;
                    }
                    case 26: {
                        DeviceTag = input.ReadString();
                        break;
                    }
                    case 34: {
                        DeviceId = input.ReadString();
                        break;
                    }
                    case 42: {
                        string value = _single_gatewayId_codec.Read(ref input);
                        if (gatewayId_ == null || value != "") {
                            GatewayId = value;
                        }
                        break;
                    }
                    case 48: {
                        DeviceFirmwareVersion = input.ReadInt32();
                        break;
                    }
                    case 56: {
                        GatewayFirmwareVersion = input.ReadInt32();
                        break;
                    }
                    case 66: {
                        DeviceSerialNumber = input.ReadString();
                        break;
                    }
                    case 72: {
                        Season = (Season) input.ReadEnum();
                        break;
                    }
                }
            }
        }
    }

    #endregion
}
