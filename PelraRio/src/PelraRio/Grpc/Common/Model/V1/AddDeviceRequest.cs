using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using GarlaVia;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace PelraRio.Grpc.Common.Model.V1
{
    /// <summary>
    ///     Add device request message
    /// </summary>
    public sealed class AddDeviceRequest : IEntityWithClientInfo, IRequestValidable, IRequestWithPlantSelector, IMessage<AddDeviceRequest>, IBufferMessage
    {
        #region IRequestValidable

        public bool IsValid()
        {
            return ClientInfo != null && Device != null && Plant != null && Plant.PlantIdentifierCase != PlantSelector.PlantIdentifierOneofCase.None && Rooms.Count > 0
                   && Rooms.All(a => a.RoomIdentifierCase != RoomAdd.RoomIdentifierOneofCase.None)
                   && Rooms.All(a => a.Remotes.Count > 0)
                   && Rooms.All(a => a.Remotes.All(aa => FieldValidator.IsValidRemoteId(aa.Id)));
        }

        #endregion

        public const int ClientInfoFieldNumber = 1;
        public const int PlantVersionsFieldNumber = 2;
        public const int PlantFieldNumber = 3;
        public const int DeviceFieldNumber = 4;
        public const int RoomsFieldNumber = 5;
        public const int IsTechFieldNumber = 6;

        private static readonly MessageParser<AddDeviceRequest> _parser = new MessageParser<AddDeviceRequest>(() => new AddDeviceRequest());
        private static readonly FieldCodec<RoomAdd> _repeated_rooms_codec = FieldCodec.ForMessage(42, RoomAdd.Parser);

        private UnknownFieldSet _unknownFields;
        private ClientInfo clientInfo_;
        private PlantVersions plantVersions_;
        private PlantSelector plant_;
        private YeslyDeviceAdd device_;
        private readonly RepeatedField<RoomAdd> rooms_ = new RepeatedField<RoomAdd>();
        private bool isTech_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<AddDeviceRequest> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[1]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AddDeviceRequest()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AddDeviceRequest(AddDeviceRequest other) : this()
        {
            clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
            plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
            plant_ = other.plant_ != null ? other.plant_.Clone() : null;
            device_ = other.device_ != null ? other.device_.Clone() : null;
            rooms_ = other.rooms_.Clone();
            isTech_ = other.isTech_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AddDeviceRequest Clone()
        {
            return new AddDeviceRequest(this);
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
        public YeslyDeviceAdd Device
        {
            get { return device_; }
            set { device_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<RoomAdd> Rooms
        {
            get { return rooms_; }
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
            return Equals(other as AddDeviceRequest);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(AddDeviceRequest other)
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
            if (!object.Equals(Device, other.Device)) return false;
            if (!rooms_.Equals(other.rooms_)) return false;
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
            if (device_ != null) hash ^= Device.GetHashCode();
            hash ^= rooms_.GetHashCode();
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
            if (device_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(Device);
            }
            rooms_.WriteTo(ref output, _repeated_rooms_codec);
            if (IsTech)
            {
                output.WriteRawTag(48);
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
            if (device_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(Device);
            }
            size += rooms_.CalculateSize(_repeated_rooms_codec);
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
        public void MergeFrom(AddDeviceRequest other)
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
            if (other.device_ != null)
            {
                if (device_ == null)
                {
                    Device = new YeslyDeviceAdd();
                }
                Device.MergeFrom(other.Device);
            }
            rooms_.Add(other.rooms_);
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
                        if (device_ == null)
                        {
                            Device = new YeslyDeviceAdd();
                        }
                        input.ReadMessage(Device);
                        break;
                    }
                    case 42:
                    {
                        rooms_.AddEntriesFrom(ref input, _repeated_rooms_codec);
                        break;
                    }
                    case 48:
                    {
                        IsTech = input.ReadBool();
                        break;
                    }
                }
            }
        }
    }
}
