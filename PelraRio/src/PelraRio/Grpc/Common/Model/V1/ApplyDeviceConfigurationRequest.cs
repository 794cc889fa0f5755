#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
#region Messages
namespace PelraRio.Grpc.Common.Model.V1
{
   public sealed partial class ApplyDeviceConfigurationRequest : global::Google.Protobuf.IMessage<ApplyDeviceConfigurationRequest>
      , pb::IMessage
      , pb::IBufferMessage
      , IPlantRequest
      , IEntityWithClientInfo
      , IRequestValidable
   {
      public bool IsValid() => ClientInfo != null && PlantVersions != null && GarlaVia.FieldValidator.IsValidPlant(PlantId) && GarlaVia.FieldValidator.IsValidDeviceId(DeviceId) && IsValidKeys();

      private bool IsValidKeys()
      {
         if (Keys.Count > 0)
         {
            if (string.IsNullOrWhiteSpace(this.DeviceAddress))
            {
               return false;
            }

            if (!FirmwareVersion.HasValue)
            {
               return false;
            }

            if (Keys.Where(s => s.Type == GarlaVia.KeyType.Master).Count() != 1)
            {
               return false;
            }

            if (Keys.Where(s => s.Type == GarlaVia.KeyType.Slave).Count() != 10)
            {
               return false;
            }

            if (Keys.Any(a => a.DeviceId != this.DeviceId))
            {
               return false;
            }

            return true;
         }

         return true;
      }

      private static readonly pb::MessageParser<ApplyDeviceConfigurationRequest> _parser = new pb::MessageParser<ApplyDeviceConfigurationRequest>(() => new ApplyDeviceConfigurationRequest());
      private pb::UnknownFieldSet _unknownFields;

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public static pb::MessageParser<ApplyDeviceConfigurationRequest> Parser { get { return _parser; } }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public static pbr::MessageDescriptor Descriptor
      {
         get { return YeslyConfigurationMessagesReflection.Descriptor.MessageTypes[3]; }
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor
      {
         get { return Descriptor; }
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public ApplyDeviceConfigurationRequest()
      {
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public ApplyDeviceConfigurationRequest(ApplyDeviceConfigurationRequest other) : this()
      {
         clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
         plantId_ = other.plantId_;
         plantVersions_ = other.plantVersions_ != null ? other.plantVersions_.Clone() : null;
         deviceId_ = other.deviceId_;
         DeviceAddress = other.DeviceAddress;
         FirmwareVersion = other.FirmwareVersion;
         keys_ = other.keys_.Clone();
         configurationApplied_ = other.configurationApplied_;
         addedButtonIds_ = other.addedButtonIds_.Clone();
         removedButtonIds_ = other.removedButtonIds_.Clone();
         addedScenarioIds_ = other.addedScenarioIds_.Clone();
         removedScenarioIds_ = other.removedScenarioIds_.Clone();
         _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public ApplyDeviceConfigurationRequest Clone()
      {
         return new ApplyDeviceConfigurationRequest(this);
      }

      public const int ClientInfoFieldNumber = 1;
      private ClientInfo clientInfo_;
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public ClientInfo ClientInfo
      {
         get { return clientInfo_; }
         set { clientInfo_ = value; }
      }

      public const int PlantIdFieldNumber = 2;
      private string plantId_ = "";
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public string PlantId
      {
         get { return plantId_; }
         set { plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
      }

      public const int PlantVersionsFieldNumber = 3;
      private PlantVersions plantVersions_;
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public PlantVersions PlantVersions
      {
         get { return plantVersions_; }
         set { plantVersions_ = value; }
      }

      public const int DeviceIdFieldNumber = 4;
      private string deviceId_ = "";
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public string DeviceId
      {
         get { return deviceId_; }
         set { deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
      }

      public const int DeviceAddressFieldNumber = 5;
      private static readonly pb::FieldCodec<string> _single_deviceAddress_codec = pb::FieldCodec.ForClassWrapper<string>(42);
      private string deviceAddress_;
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public string DeviceAddress
      {
         get { return deviceAddress_; }
         set { deviceAddress_ = value; }
      }

      public const int FirmwareVersionFieldNumber = 6;
      private static readonly pb::FieldCodec<int?> _single_firmwareVersion_codec = pb::FieldCodec.ForStructWrapper<int>(50);
      private int? firmwareVersion_;
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public int? FirmwareVersion
      {
         get { return firmwareVersion_; }
         set { firmwareVersion_ = value; }
      }

      public const int KeysFieldNumber = 7;
      private static readonly pb::FieldCodec<Key> _repeated_keys_codec = pb::FieldCodec.ForMessage(58, Key.Parser);
      private readonly pbc::RepeatedField<Key> keys_ = new pbc::RepeatedField<Key>();
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public pbc::RepeatedField<Key> Keys
      {
         get { return keys_; }
      }

      public const int ConfigurationAppliedFieldNumber = 8;
      private bool configurationApplied_;
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public bool ConfigurationApplied
      {
         get { return configurationApplied_; }
         set { configurationApplied_ = value; }
      }

      public const int AddedButtonIdsFieldNumber = 9;
      private static readonly pb::FieldCodec<string> _repeated_addedButtonIds_codec = pb::FieldCodec.ForString(74);
      private readonly pbc::RepeatedField<string> addedButtonIds_ = new pbc::RepeatedField<string>();
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public pbc::RepeatedField<string> AddedButtonIds
      {
         get { return addedButtonIds_; }
      }

      public const int RemovedButtonIdsFieldNumber = 10;
      private static readonly pb::FieldCodec<string> _repeated_removedButtonIds_codec = pb::FieldCodec.ForString(82);
      private readonly pbc::RepeatedField<string> removedButtonIds_ = new pbc::RepeatedField<string>();
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public pbc::RepeatedField<string> RemovedButtonIds
      {
         get { return removedButtonIds_; }
      }

      public const int AddedScenarioIdsFieldNumber = 11;
      private static readonly pb::FieldCodec<string> _repeated_addedScenarioIds_codec = pb::FieldCodec.ForString(90);
      private readonly pbc::RepeatedField<string> addedScenarioIds_ = new pbc::RepeatedField<string>();
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public pbc::RepeatedField<string> AddedScenarioIds
      {
         get { return addedScenarioIds_; }
      }

      public const int RemovedScenarioIdsFieldNumber = 12;
      private static readonly pb::FieldCodec<string> _repeated_removedScenarioIds_codec = pb::FieldCodec.ForString(98);
      private readonly pbc::RepeatedField<string> removedScenarioIds_ = new pbc::RepeatedField<string>();
      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public pbc::RepeatedField<string> RemovedScenarioIds
      {
         get { return removedScenarioIds_; }
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public override bool Equals(object other)
      {
         return Equals(other as ApplyDeviceConfigurationRequest);
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public bool Equals(ApplyDeviceConfigurationRequest other)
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
         if (DeviceId != other.DeviceId) return false;
         if (DeviceAddress != other.DeviceAddress) return false;
         if (FirmwareVersion != other.FirmwareVersion) return false;
         if (!keys_.Equals(other.keys_)) return false;
         if (ConfigurationApplied != other.ConfigurationApplied) return false;
         if (!addedButtonIds_.Equals(other.addedButtonIds_)) return false;
         if (!removedButtonIds_.Equals(other.removedButtonIds_)) return false;
         if (!addedScenarioIds_.Equals(other.addedScenarioIds_)) return false;
         if (!removedScenarioIds_.Equals(other.removedScenarioIds_)) return false;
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
         if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
         if (deviceAddress_ != null) hash ^= DeviceAddress.GetHashCode();
         if (firmwareVersion_ != null) hash ^= FirmwareVersion.GetHashCode();
         hash ^= keys_.GetHashCode();
         if (ConfigurationApplied != false) hash ^= ConfigurationApplied.GetHashCode();
         hash ^= addedButtonIds_.GetHashCode();
         hash ^= removedButtonIds_.GetHashCode();
         hash ^= addedScenarioIds_.GetHashCode();
         hash ^= removedScenarioIds_.GetHashCode();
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
         return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public void WriteTo(pb::CodedOutputStream output)
      {
         output.WriteRawMessage(this);
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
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
         if (DeviceId.Length != 0)
         {
            output.WriteRawTag(34);
            output.WriteString(DeviceId);
         }
         if (deviceAddress_ != null)
         {
            _single_deviceAddress_codec.WriteTagAndValue(ref output, DeviceAddress);
         }
         if (firmwareVersion_ != null)
         {
            _single_firmwareVersion_codec.WriteTagAndValue(ref output, FirmwareVersion);
         }
         keys_.WriteTo(ref output, _repeated_keys_codec);
         if (ConfigurationApplied != false)
         {
            output.WriteRawTag(64);
            output.WriteBool(ConfigurationApplied);
         }
         addedButtonIds_.WriteTo(ref output, _repeated_addedButtonIds_codec);
         removedButtonIds_.WriteTo(ref output, _repeated_removedButtonIds_codec);
         addedScenarioIds_.WriteTo(ref output, _repeated_addedScenarioIds_codec);
         removedScenarioIds_.WriteTo(ref output, _repeated_removedScenarioIds_codec);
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
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientInfo);
         }
         if (PlantId.Length != 0)
         {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
         }
         if (plantVersions_ != null)
         {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlantVersions);
         }
         if (DeviceId.Length != 0)
         {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
         }
         if (deviceAddress_ != null)
         {
            size += _single_deviceAddress_codec.CalculateSizeWithTag(DeviceAddress);
         }
         if (firmwareVersion_ != null)
         {
            size += _single_firmwareVersion_codec.CalculateSizeWithTag(FirmwareVersion);
         }
         size += keys_.CalculateSize(_repeated_keys_codec);
         if (ConfigurationApplied != false)
         {
            size += 1 + 1;
         }
         size += addedButtonIds_.CalculateSize(_repeated_addedButtonIds_codec);
         size += removedButtonIds_.CalculateSize(_repeated_removedButtonIds_codec);
         size += addedScenarioIds_.CalculateSize(_repeated_addedScenarioIds_codec);
         size += removedScenarioIds_.CalculateSize(_repeated_removedScenarioIds_codec);
         if (_unknownFields != null)
         {
            size += _unknownFields.CalculateSize();
         }
         return size;
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public void MergeFrom(ApplyDeviceConfigurationRequest other)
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
         if (other.DeviceId.Length != 0)
         {
            DeviceId = other.DeviceId;
         }
         if (other.deviceAddress_ != null)
         {
            if (deviceAddress_ == null || other.DeviceAddress != "")
            {
               DeviceAddress = other.DeviceAddress;
            }
         }
         if (other.firmwareVersion_ != null)
         {
            if (firmwareVersion_ == null || other.FirmwareVersion != 0)
            {
               FirmwareVersion = other.FirmwareVersion;
            }
         }
         keys_.Add(other.keys_);
         if (other.ConfigurationApplied != false)
         {
            ConfigurationApplied = other.ConfigurationApplied;
         }
         addedButtonIds_.Add(other.addedButtonIds_);
         removedButtonIds_.Add(other.removedButtonIds_);
         addedScenarioIds_.Add(other.addedScenarioIds_);
         removedScenarioIds_.Add(other.removedScenarioIds_);
         _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      public void MergeFrom(pb::CodedInputStream input)
      {
         input.ReadRawMessage(this);
      }

      [DebuggerNonUserCode]
      [GeneratedCode("protoc", null)]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
      {
         uint tag;
         while ((tag = input.ReadTag()) != 0)
         {
            switch (tag)
            {
               default:
                  _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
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
                  DeviceId = input.ReadString();
                  break;
               }
               case 42:
               {
                  string value = _single_deviceAddress_codec.Read(ref input);
                  if (deviceAddress_ == null || value != "")
                  {
                     DeviceAddress = value;
                  }
                  break;
               }
               case 50:
               {
                  int? value = _single_firmwareVersion_codec.Read(ref input);
                  if (firmwareVersion_ == null || value != 0)
                  {
                     FirmwareVersion = value;
                  }
                  break;
               }
               case 58:
               {
                  keys_.AddEntriesFrom(ref input, _repeated_keys_codec);
                  break;
               }
               case 64:
               {
                  ConfigurationApplied = input.ReadBool();
                  break;
               }
               case 74:
               {
                  addedButtonIds_.AddEntriesFrom(ref input, _repeated_addedButtonIds_codec);
                  break;
               }
               case 82:
               {
                  removedButtonIds_.AddEntriesFrom(ref input, _repeated_removedButtonIds_codec);
                  break;
               }
               case 90:
               {
                  addedScenarioIds_.AddEntriesFrom(ref input, _repeated_addedScenarioIds_codec);
                  break;
               }
               case 98:
               {
                  removedScenarioIds_.AddEntriesFrom(ref input, _repeated_removedScenarioIds_codec);
                  break;
               }
            }
         }
      }
   }
}
#endregion
#endregion Designer generated code
