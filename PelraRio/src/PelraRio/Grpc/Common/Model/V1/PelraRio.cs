#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace PelraRio.Grpc.Common.Model.V1 {
  public static partial class PelraRio
  {
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::PelraRio.Grpc.Common.Model.V1.PelraRioServiceReflection.Descriptor.Services[0]; }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(PelraRioBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_PlatformCheck, serviceImpl.PlatformCheck)
          .AddMethod(__Method_OpenNotificationChannel, serviceImpl.OpenNotificationChannel)
          .AddMethod(__Method_GetDeviceConfiguration, serviceImpl.GetDeviceConfiguration)
          .AddMethod(__Method_GetUserPlants, serviceImpl.GetUserPlants)
          .AddMethod(__Method_GetPlant, serviceImpl.GetPlant)
          .AddMethod(__Method_CalibrateDevice, serviceImpl.CalibrateDevice)
          .AddMethod(__Method_SetModeLocked, serviceImpl.SetModeLocked)
          .AddMethod(__Method_SetDisplayBrightness, serviceImpl.SetDisplayBrightness)
          .AddMethod(__Method_IdentifyDevice, serviceImpl.IdentifyDevice)
          .AddMethod(__Method_SetTemperatureOffset, serviceImpl.SetTemperatureOffset)
          .AddMethod(__Method_SetThermalInertia, serviceImpl.SetThermalInertia)
          .AddMethod(__Method_SetPowerSupplyMode, serviceImpl.SetPowerSupplyMode)
          .AddMethod(__Method_SetModeManual, serviceImpl.SetModeManual)
          .AddMethod(__Method_SetModeAuto, serviceImpl.SetModeAuto)
          .AddMethod(__Method_SetModeOff, serviceImpl.SetModeOff)
          .AddMethod(__Method_SetFutureProgram, serviceImpl.SetFutureProgram)
          .AddMethod(__Method_SetSchedule, serviceImpl.SetSchedule)
          .AddMethod(__Method_AddPresetSchedule, serviceImpl.AddPresetSchedule)
          .AddMethod(__Method_RemovePresetSchedule, serviceImpl.RemovePresetSchedule)
          .AddMethod(__Method_SetName, serviceImpl.SetName)
          .AddMethod(__Method_SetTemperatureDifferential, serviceImpl.SetTemperatureDifferential)
          .AddMethod(__Method_SetUnitOfMeasure, serviceImpl.SetUnitOfMeasure)
          .AddMethod(__Method_SetSeason, serviceImpl.SetSeason)
          .AddMethod(__Method_SetPin, serviceImpl.SetPin)
          .AddMethod(__Method_SetUpdateStep, serviceImpl.SetUpdateStep)
          .AddMethod(__Method_GetBlissEvents, serviceImpl.GetBlissEvents)
          .AddMethod(__Method_AddBliss1, serviceImpl.AddBliss1)
          .AddMethod(__Method_AssociateBliss1, serviceImpl.AssociateBliss1)
          .AddMethod(__Method_CheckConnectionBliss1, serviceImpl.CheckConnectionBliss1)
          .AddMethod(__Method_DeleteBliss1, serviceImpl.DeleteBliss1)
          .AddMethod(__Method_AddBliss2, serviceImpl.AddBliss2)
          .AddMethod(__Method_AssociateBliss2, serviceImpl.AssociateBliss2)
          .AddMethod(__Method_DeleteBliss2, serviceImpl.DeleteBliss2)
          .AddMethod(__Method_AddBliss2Actuator, serviceImpl.AddBliss2Actuator)
          .AddMethod(__Method_AssociateBliss2Actuator, serviceImpl.AssociateBliss2Actuator)
          .AddMethod(__Method_DeleteBliss2Actuator, serviceImpl.DeleteBliss2Actuator)
          .AddMethod(__Method_UpdateBliss2ActuatorHumidityParams, serviceImpl.UpdateBliss2ActuatorHumidityParams)
          .AddMethod(__Method_OpenFull, serviceImpl.OpenFull)
          .AddMethod(__Method_CloseFull, serviceImpl.CloseFull)
          .AddMethod(__Method_StopOpenFull, serviceImpl.StopOpenFull)
          .AddMethod(__Method_StopCloseFull, serviceImpl.StopCloseFull)
          .AddMethod(__Method_SetOpenPercent, serviceImpl.SetOpenPercent)
          .AddMethod(__Method_StartOpen, serviceImpl.StartOpen)
          .AddMethod(__Method_StopOpen, serviceImpl.StopOpen)
          .AddMethod(__Method_StartClose, serviceImpl.StartClose)
          .AddMethod(__Method_StopClose, serviceImpl.StopClose)
          .AddMethod(__Method_SwitchOn, serviceImpl.SwitchOn)
          .AddMethod(__Method_SwitchOff, serviceImpl.SwitchOff)
          .AddMethod(__Method_SetBrightness, serviceImpl.SetBrightness)
          .AddMethod(__Method_SequenceSet, serviceImpl.SequenceSet)
          .AddMethod(__Method_SequenceReset, serviceImpl.SequenceReset)
          .AddMethod(__Method_StartAction, serviceImpl.StartAction)
          .AddMethod(__Method_StopAction, serviceImpl.StopAction)
          .AddMethod(__Method_ActivateScenario, serviceImpl.ActivateScenario)
          .AddMethod(__Method_RebootGateway, serviceImpl.RebootGateway)
          .AddMethod(__Method_AddDevice, serviceImpl.AddDevice)
          .AddMethod(__Method_ApplyDeviceConfiguration, serviceImpl.ApplyDeviceConfiguration)
          .AddMethod(__Method_UpdateDevice, serviceImpl.UpdateDevice)
          .AddMethod(__Method_DeleteDevice, serviceImpl.DeleteDevice)
          .AddMethod(__Method_AssociateAgain, serviceImpl.AssociateAgain)
          .AddMethod(__Method_ReplaceDevice, serviceImpl.ReplaceDevice)
          .AddMethod(__Method_AddTalvetorButton, serviceImpl.AddTalvetorButton)
          .AddMethod(__Method_ApplyTalvetorButtonConfiguration, serviceImpl.ApplyTalvetorButtonConfiguration)
          .AddMethod(__Method_UpdateTalvetorButton, serviceImpl.UpdateTalvetorButton)
          .AddMethod(__Method_DeleteTalvetorButton, serviceImpl.DeleteTalvetorButton)
          .AddMethod(__Method_AddEnoceanButton, serviceImpl.AddEnoceanButton)
          .AddMethod(__Method_ApplyEnoceanButtonConfiguration, serviceImpl.ApplyEnoceanButtonConfiguration)
          .AddMethod(__Method_UpdateEnoceanButton, serviceImpl.UpdateEnoceanButton)
          .AddMethod(__Method_DeleteEnoceanButton, serviceImpl.DeleteEnoceanButton)
          .AddMethod(__Method_AddScenario, serviceImpl.AddScenario)
          .AddMethod(__Method_UpdateScenario, serviceImpl.UpdateScenario)
          .AddMethod(__Method_DeleteScenario, serviceImpl.DeleteScenario)
          .AddMethod(__Method_UpdateRemote, serviceImpl.UpdateRemote)
          .AddMethod(__Method_MoveRemote, serviceImpl.MoveRemote)
          .AddMethod(__Method_RemoveRemoteFromRoom, serviceImpl.RemoveRemoteFromRoom)
          .AddMethod(__Method_UpdateRoom, serviceImpl.UpdateRoom)
          .AddMethod(__Method_ClearClients, serviceImpl.ClearClients)
          .AddMethod(__Method_AddGateway, serviceImpl.AddGateway)
          .AddMethod(__Method_GetGatewayConfiguration, serviceImpl.GetGatewayConfiguration)
          .AddMethod(__Method_AssociateGateway, serviceImpl.AssociateGateway)
          .AddMethod(__Method_UpdateGateway, serviceImpl.UpdateGateway)
          .AddMethod(__Method_DeleteGateway, serviceImpl.DeleteGateway)
          .AddMethod(__Method_GetPlantShares, serviceImpl.GetPlantShares)
          .AddMethod(__Method_SharePlant, serviceImpl.SharePlant)
          .AddMethod(__Method_ShareRenew, serviceImpl.ShareRenew)
          .AddMethod(__Method_DeleteUser, serviceImpl.DeleteUser)
          .AddMethod(__Method_RenamePlant, serviceImpl.RenamePlant)
          .AddMethod(__Method_DeletePlant, serviceImpl.DeletePlant)
          .AddMethod(__Method_SetPlantTimezone, serviceImpl.SetPlantTimezone)
          .AddMethod(__Method_SetPlantAddress, serviceImpl.SetPlantAddress)
          .AddMethod(__Method_SetPlantAutoaway, serviceImpl.SetPlantAutoaway)
          .AddMethod(__Method_GetFirmwareInfo, serviceImpl.GetFirmwareInfo)
          .AddMethod(__Method_UpdateDeviceFirmwareVersion, serviceImpl.UpdateDeviceFirmwareVersion)
          .AddMethod(__Method_UpdateGatewayFirmware, serviceImpl.UpdateGatewayFirmware)
          .AddMethod(__Method_AdvanceQueue, serviceImpl.AdvanceQueue)
          .AddMethod(__Method_ClearQueue, serviceImpl.ClearQueue).Build();
    }
  }
}
#endregion
