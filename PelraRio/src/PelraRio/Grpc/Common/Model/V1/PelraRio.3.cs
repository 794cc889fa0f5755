#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace PelraRio.Grpc.Common.Model.V1 {
  /// <summary>
  /// 【Mobile SDK】用外部サービスが呼ぶAPI
  ///
  /// PelraRioの外部サービスが、外部サービス専用のエンドポイントをコールして、PelraRio上操作する
  /// APIに必要な entity_id, pelrario_entity_key などは、OpenNotificationChannelで返却されたPlantStatusから取る
  /// </summary>
  public static partial class PelraRio
  {
    /// <summary>
    /// Every Method below repeats this name, and Grpc.Core.Api joins it with the call name as "/" +
    /// service + "/" + name, so PlatformCheck travels as
    /// /pelrario.grpc.common.model.v1.PelraRio/PlatformCheck. Client and server must agree on this
    /// exact string, including case and the v1 segment, or no handler matches and the call fails.
    /// It is declared before all Method fields so it is already set when their initializers read
    /// it.
    /// </summary>
    static readonly string __ServiceName = "pelrario.grpc.common.model.v1.PelraRio";

    /// <summary>
    /// Request marshaller for PlatformCheck. Serialization goes through the one shared
    /// __Helper_SerializeMessage for every type, while the deserializer lambda passes
    /// PlatformCheckRequest.Parser so the helper builds this exact message type. On a client it
    /// writes the outgoing request; on a server it reads the incoming one. The lambda captures
    /// nothing but the static Parser, so this single instance serves every call and thread.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.PlatformCheckRequest> __Marshaller_pelrario_grpc_common_model_v1_PlatformCheckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.PlatformCheckRequest.Parser));
    /// <summary>
    /// Response half of PlatformCheck, paired with the request marshaller above inside
    /// __Method_PlatformCheck; the server writes with it and the client reads with it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.PlatformCheckResponse> __Marshaller_pelrario_grpc_common_model_v1_PlatformCheckResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.PlatformCheckResponse.Parser));
    /// <summary>
    /// Handles each OpenNotificationChannelRequest the client writes on the duplex stream; it runs
    /// once per message written, not once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.OpenNotificationChannelRequest> __Marshaller_pelrario_grpc_common_model_v1_OpenNotificationChannelRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.OpenNotificationChannelRequest.Parser));
    /// <summary>
    /// Handles the PlantStatusResponse messages the server pushes on OpenNotificationChannel; no
    /// other call here uses this type, so changes to it reach only the notification stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.PlantStatusResponse> __Marshaller_pelrario_grpc_common_model_v1_PlantStatusResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.PlantStatusResponse.Parser));
    /// <summary>
    /// Request marshaller for GetDeviceConfiguration; the same type is used by no other call here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationRequest> __Marshaller_pelrario_grpc_common_model_v1_GetDeviceConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationRequest.Parser));
    /// <summary>
    /// Carries the GetDeviceConfiguration reply, a distinct type from what ApplyDeviceConfiguration
    /// takes or returns further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationResponse> __Marshaller_pelrario_grpc_common_model_v1_GetDeviceConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationResponse.Parser));
    /// <summary>
    /// Request marshaller for GetUserPlants, used only by __Method_GetUserPlants.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsRequest> __Marshaller_pelrario_grpc_common_model_v1_GetUserPlantsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsRequest.Parser));
    /// <summary>
    /// Response marshaller for GetUserPlants; each Method names its response marshaller explicitly,
    /// so swapping this field for another type would not compile against the Method's generic
    /// arguments.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsResponse> __Marshaller_pelrario_grpc_common_model_v1_GetUserPlantsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsResponse.Parser));
    /// <summary>
    /// Request marshaller for GetPlant, the single-plant counterpart of GetUserPlants.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetPlantRequest> __Marshaller_pelrario_grpc_common_model_v1_GetPlantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetPlantRequest.Parser));
    /// <summary>
    /// Response marshaller for GetPlant, used by that one Method only.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetPlantResponse> __Marshaller_pelrario_grpc_common_model_v1_GetPlantResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetPlantResponse.Parser));
    /// <summary>
    /// First of the command request types; CalibrateDevice pairs it with the shared CommandResponse
    /// marshaller declared next rather than with a response type of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.CalibrateDeviceCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_CalibrateDeviceCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.CalibrateDeviceCommandRequest.Parser));
    /// <summary>
    /// One marshaller shared by 41 calls, from CalibrateDevice through ClearQueue, because they all
    /// reply with CommandResponse. A change to that message therefore affects every command call at
    /// once. It is declared here, ahead of every Method that reads it, which static initialization
    /// order requires.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Marshaller_pelrario_grpc_common_model_v1_CommandResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.CommandResponse.Parser));
    /// <summary>
    /// Request marshaller for SetModeLocked, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetModeLockedCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetModeLockedCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetModeLockedCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetDisplayBrightness; a separate type from
    /// SetBrightnessCommandRequest further down, so the two calls cannot be confused on the wire.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetDisplayBrightnessCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetDisplayBrightnessCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetDisplayBrightnessCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for IdentifyDevice, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.IdentifyDeviceCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_IdentifyDeviceCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.IdentifyDeviceCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetTemperatureOffset, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetTemperatureOffsetCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetTemperatureOffsetCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetTemperatureOffsetCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetThermalInertia, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetThermalInertiaCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetThermalInertiaCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetThermalInertiaCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetPowerSupplyMode, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPowerSupplyModeCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetPowerSupplyModeCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPowerSupplyModeCommandRequest.Parser));
    /// <summary>
    /// First of the three mode request types (Manual, Auto, Off); each is its own message type, so
    /// each call carries only the fields that mode defines.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetModeManualCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetModeManualCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetModeManualCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetModeAuto, second of the mode trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetModeAutoCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetModeAutoCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetModeAutoCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetModeOff, last of the mode trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetModeOffCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetModeOffCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetModeOffCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetFutureProgram, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetFutureProgramCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetFutureProgramCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetFutureProgramCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetSchedule, kept separate from the preset add and remove request
    /// types that follow.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetScheduleCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetScheduleCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetScheduleCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for AddPresetSchedule, the add half of the preset pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddPresetScheduleCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_AddPresetScheduleCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddPresetScheduleCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for RemovePresetSchedule, the remove half of the preset pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RemovePresetScheduleCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_RemovePresetScheduleCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RemovePresetScheduleCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetName, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetNameCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetNameCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetNameCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetTemperatureDifferential, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetTemperatureDifferentialCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetTemperatureDifferentialCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetTemperatureDifferentialCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetUnitOfMeasure, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetUnitOfMeasureCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetUnitOfMeasureCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetUnitOfMeasureCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetSeason, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetSeasonCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetSeasonCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetSeasonCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetPin, replying through CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPinCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetPinCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPinCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetUpdateStep, the last of the first block of CommandResponse calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetUpdateStepCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetUpdateStepCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetUpdateStepCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for GetBlissEvents, which has its own response type rather than
    /// CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsRequest> __Marshaller_pelrario_grpc_common_model_v1_GetBlissEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsRequest.Parser));
    /// <summary>
    /// Response marshaller for GetBlissEvents, used by no other call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsResponse> __Marshaller_pelrario_grpc_common_model_v1_GetBlissEventsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsResponse.Parser));
    /// <summary>
    /// Request marshaller for AddBliss1, the first of the four Bliss1 calls (add, associate, check
    /// connection, delete).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddBliss1Request> __Marshaller_pelrario_grpc_common_model_v1_AddBliss1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddBliss1Request.Parser));
    /// <summary>
    /// Response marshaller for AddBliss1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddBliss1Response> __Marshaller_pelrario_grpc_common_model_v1_AddBliss1Response = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddBliss1Response.Parser));
    /// <summary>
    /// Request marshaller for AssociateBliss1; unlike AssociateBliss2 this one is unary.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Request> __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Request.Parser));
    /// <summary>
    /// Single reply of AssociateBliss1, read once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Response> __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss1Response = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Response.Parser));
    /// <summary>
    /// Request marshaller for CheckConnectionBliss1, a call only the Bliss1 group has.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request> __Marshaller_pelrario_grpc_common_model_v1_CheckConnectionBliss1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request.Parser));
    /// <summary>
    /// Response marshaller for CheckConnectionBliss1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Response> __Marshaller_pelrario_grpc_common_model_v1_CheckConnectionBliss1Response = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Response.Parser));
    /// <summary>
    /// Request marshaller for DeleteBliss1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request> __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request.Parser));
    /// <summary>
    /// Response marshaller for DeleteBliss1, closing the Bliss1 group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Response> __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss1Response = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Response.Parser));
    /// <summary>
    /// Request marshaller for AddBliss2, opening the Bliss2 group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddBliss2Request> __Marshaller_pelrario_grpc_common_model_v1_AddBliss2Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddBliss2Request.Parser));
    /// <summary>
    /// Response marshaller for AddBliss2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddBliss2Response> __Marshaller_pelrario_grpc_common_model_v1_AddBliss2Response = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddBliss2Response.Parser));
    /// <summary>
    /// Request marshaller for AssociateBliss2; it runs once per call, because that call is server
    /// streaming and the client sends exactly one request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Request> __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Request.Parser));
    /// <summary>
    /// Runs once for every message the server streams back on AssociateBliss2, so a call that
    /// yields three updates deserializes three AssociateBliss2Response values through this
    /// instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Response> __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2Response = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Response.Parser));
    /// <summary>
    /// Request marshaller for DeleteBliss2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Request> __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Request.Parser));
    /// <summary>
    /// Response marshaller for DeleteBliss2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Response> __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2Response = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Response.Parser));
    /// <summary>
    /// Request marshaller for AddBliss2Actuator, the first of the actuator calls nested under
    /// Bliss2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorRequest> __Marshaller_pelrario_grpc_common_model_v1_AddBliss2ActuatorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorRequest.Parser));
    /// <summary>
    /// Response marshaller for AddBliss2Actuator.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorResponse> __Marshaller_pelrario_grpc_common_model_v1_AddBliss2ActuatorResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorResponse.Parser));
    /// <summary>
    /// Request marshaller for AssociateBliss2Actuator; this call is unary, unlike AssociateBliss2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorRequest> __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2ActuatorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorRequest.Parser));
    /// <summary>
    /// Response marshaller for AssociateBliss2Actuator.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorResponse> __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2ActuatorResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorResponse.Parser));
    /// <summary>
    /// Request marshaller for DeleteBliss2Actuator.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorRequest> __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2ActuatorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorRequest.Parser));
    /// <summary>
    /// Response marshaller for DeleteBliss2Actuator.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorResponse> __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2ActuatorResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateBliss2ActuatorHumidityParams; there is no matching response
    /// type, because that call replies through the shared CommandResponse marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateBliss2ActuatorHumidityParamsRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateBliss2ActuatorHumidityParamsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateBliss2ActuatorHumidityParamsRequest.Parser));
    /// <summary>
    /// Request marshaller for OpenFull, the first of nine movement calls that all reply through
    /// CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.OpenFullCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_OpenFullCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.OpenFullCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for CloseFull, the counterpart of OpenFull.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.CloseFullCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_CloseFullCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.CloseFullCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StopOpenFull; a separate type from StopOpenCommandRequest, so the
    /// full-travel stop and the stepwise stop stay distinct calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StopOpenFullCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StopOpenFullCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StopOpenFullCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StopCloseFull, the close-side partner of StopOpenFull.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StopCloseFullCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StopCloseFullCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StopCloseFullCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetOpenPercent, the only positional command of the movement group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetOpenPercentCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetOpenPercentCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetOpenPercentCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StartOpen, paired with StopOpen below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StartOpenCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StartOpenCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StartOpenCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StopOpen, ending what StartOpen begins.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StopOpenCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StopOpenCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StopOpenCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StartClose, paired with StopClose below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StartCloseCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StartCloseCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StartCloseCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StopClose, the last of the movement request types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StopCloseCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StopCloseCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StopCloseCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SwitchOn, paired with SwitchOff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SwitchOnCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SwitchOnCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SwitchOnCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SwitchOff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SwitchOffCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SwitchOffCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SwitchOffCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SetBrightness; distinct from SetDisplayBrightnessCommandRequest
    /// above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetBrightnessCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SetBrightnessCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetBrightnessCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SequenceSet, paired with SequenceReset.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SequenceSetCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SequenceSetCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SequenceSetCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for SequenceReset.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SequenceResetCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_SequenceResetCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SequenceResetCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StartAction, paired with StopAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StartActionCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StartActionCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StartActionCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for StopAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.StopActionCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_StopActionCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.StopActionCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for ActivateScenario; adding, changing and removing scenarios use their
    /// own request and response types further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ActivateScenarioCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_ActivateScenarioCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ActivateScenarioCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for RebootGateway, the only gateway call that replies through
    /// CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RebootGatewayCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_RebootGatewayCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RebootGatewayCommandRequest.Parser));
    /// <summary>
    /// Request marshaller for AddDevice, first of the device lifecycle calls, each with its own
    /// response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddDeviceRequest> __Marshaller_pelrario_grpc_common_model_v1_AddDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddDeviceRequest.Parser));
    /// <summary>
    /// Response marshaller for AddDevice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddDeviceResponse> __Marshaller_pelrario_grpc_common_model_v1_AddDeviceResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddDeviceResponse.Parser));
    /// <summary>
    /// Request marshaller for ApplyDeviceConfiguration, the write counterpart of
    /// GetDeviceConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationRequest> __Marshaller_pelrario_grpc_common_model_v1_ApplyDeviceConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationRequest.Parser));
    /// <summary>
    /// Response marshaller for ApplyDeviceConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationResponse> __Marshaller_pelrario_grpc_common_model_v1_ApplyDeviceConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateDevice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateDevice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceResponse> __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceResponse.Parser));
    /// <summary>
    /// Request marshaller for DeleteDevice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceRequest> __Marshaller_pelrario_grpc_common_model_v1_DeleteDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceRequest.Parser));
    /// <summary>
    /// Response marshaller for DeleteDevice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceResponse> __Marshaller_pelrario_grpc_common_model_v1_DeleteDeviceResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceResponse.Parser));
    /// <summary>
    /// Request marshaller for AssociateAgain, which has no device, Bliss or gateway prefix in its
    /// name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateAgainRequest> __Marshaller_pelrario_grpc_common_model_v1_AssociateAgainRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateAgainRequest.Parser));
    /// <summary>
    /// Response marshaller for AssociateAgain.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateAgainResponse> __Marshaller_pelrario_grpc_common_model_v1_AssociateAgainResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateAgainResponse.Parser));
    /// <summary>
    /// Request marshaller for ReplaceDevice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceRequest> __Marshaller_pelrario_grpc_common_model_v1_ReplaceDeviceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceRequest.Parser));
    /// <summary>
    /// Response marshaller for ReplaceDevice, closing the device lifecycle set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceResponse> __Marshaller_pelrario_grpc_common_model_v1_ReplaceDeviceResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceResponse.Parser));
    /// <summary>
    /// Request marshaller for AddTalvetorButton; the TalvetorButton and EnoceanButton groups follow the
    /// same add, apply configuration, update, delete pattern with separate types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonRequest> __Marshaller_pelrario_grpc_common_model_v1_AddTalvetorButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonRequest.Parser));
    /// <summary>
    /// Response marshaller for AddTalvetorButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonResponse> __Marshaller_pelrario_grpc_common_model_v1_AddTalvetorButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonResponse.Parser));
    /// <summary>
    /// Request marshaller for ApplyTalvetorButtonConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationRequest> __Marshaller_pelrario_grpc_common_model_v1_ApplyTalvetorButtonConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationRequest.Parser));
    /// <summary>
    /// Response marshaller for ApplyTalvetorButtonConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationResponse> __Marshaller_pelrario_grpc_common_model_v1_ApplyTalvetorButtonConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateTalvetorButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateTalvetorButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateTalvetorButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonResponse> __Marshaller_pelrario_grpc_common_model_v1_UpdateTalvetorButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonResponse.Parser));
    /// <summary>
    /// Request marshaller for DeleteTalvetorButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonRequest> __Marshaller_pelrario_grpc_common_model_v1_DeleteTalvetorButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonRequest.Parser));
    /// <summary>
    /// Response marshaller for DeleteTalvetorButton, closing the TalvetorButton group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonResponse> __Marshaller_pelrario_grpc_common_model_v1_DeleteTalvetorButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonResponse.Parser));
    /// <summary>
    /// Request marshaller for AddEnoceanButton, opening the EnoceanButton group that mirrors the
    /// TalvetorButton calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonRequest> __Marshaller_pelrario_grpc_common_model_v1_AddEnoceanButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonRequest.Parser));
    /// <summary>
    /// Response marshaller for AddEnoceanButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonResponse> __Marshaller_pelrario_grpc_common_model_v1_AddEnoceanButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonResponse.Parser));
    /// <summary>
    /// Request marshaller for ApplyEnoceanButtonConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationRequest> __Marshaller_pelrario_grpc_common_model_v1_ApplyEnoceanButtonConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationRequest.Parser));
    /// <summary>
    /// Response marshaller for ApplyEnoceanButtonConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationResponse> __Marshaller_pelrario_grpc_common_model_v1_ApplyEnoceanButtonConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateEnoceanButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateEnoceanButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateEnoceanButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonResponse> __Marshaller_pelrario_grpc_common_model_v1_UpdateEnoceanButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonResponse.Parser));
    /// <summary>
    /// Request marshaller for DeleteEnoceanButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonRequest> __Marshaller_pelrario_grpc_common_model_v1_DeleteEnoceanButtonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonRequest.Parser));
    /// <summary>
    /// Response marshaller for DeleteEnoceanButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonResponse> __Marshaller_pelrario_grpc_common_model_v1_DeleteEnoceanButtonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonResponse.Parser));
    /// <summary>
    /// Request marshaller for AddScenario; the scenario group has add, update and delete, while
    /// running a scenario goes through ActivateScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddScenarioRequest> __Marshaller_pelrario_grpc_common_model_v1_AddScenarioRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddScenarioRequest.Parser));
    /// <summary>
    /// Response marshaller for AddScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddScenarioResponse> __Marshaller_pelrario_grpc_common_model_v1_AddScenarioResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddScenarioResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateScenarioRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioResponse> __Marshaller_pelrario_grpc_common_model_v1_UpdateScenarioResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioResponse.Parser));
    /// <summary>
    /// Request marshaller for DeleteScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioRequest> __Marshaller_pelrario_grpc_common_model_v1_DeleteScenarioRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioRequest.Parser));
    /// <summary>
    /// Response marshaller for DeleteScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioResponse> __Marshaller_pelrario_grpc_common_model_v1_DeleteScenarioResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateRemote, whose reply type drops the Update prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateRemoteRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateRemoteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateRemoteRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateRemote; the type is named RemoteResponse, so look for it under
    /// that name and not UpdateRemoteResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RemoteResponse> __Marshaller_pelrario_grpc_common_model_v1_RemoteResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RemoteResponse.Parser));
    /// <summary>
    /// Request marshaller for MoveRemote.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.MoveRemoteRequest> __Marshaller_pelrario_grpc_common_model_v1_MoveRemoteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.MoveRemoteRequest.Parser));
    /// <summary>
    /// Response marshaller for MoveRemote, which unlike UpdateRemote has a call-specific response
    /// type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.MoveRemoteResponse> __Marshaller_pelrario_grpc_common_model_v1_MoveRemoteResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.MoveRemoteResponse.Parser));
    /// <summary>
    /// Request marshaller for RemoveRemoteFromRoom.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomRequest> __Marshaller_pelrario_grpc_common_model_v1_RemoveRemoteFromRoomRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomRequest.Parser));
    /// <summary>
    /// Response marshaller for RemoveRemoteFromRoom.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomResponse> __Marshaller_pelrario_grpc_common_model_v1_RemoveRemoteFromRoomResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateRoom.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateRoomRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateRoomRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateRoomRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateRoom; like RemoteResponse, the type is named RoomResponse
    /// without the Update prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RoomResponse> __Marshaller_pelrario_grpc_common_model_v1_RoomResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RoomResponse.Parser));
    /// <summary>
    /// Request marshaller for ClearClients.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ClearClientsRequest> __Marshaller_pelrario_grpc_common_model_v1_ClearClientsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ClearClientsRequest.Parser));
    /// <summary>
    /// Response marshaller for ClearClients.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ClearClientsResponse> __Marshaller_pelrario_grpc_common_model_v1_ClearClientsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ClearClientsResponse.Parser));
    /// <summary>
    /// Request marshaller for AddGateway, opening the gateway lifecycle calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest> __Marshaller_pelrario_grpc_common_model_v1_AddGatewayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest.Parser));
    /// <summary>
    /// Response marshaller for AddGateway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AddGatewayResponse> __Marshaller_pelrario_grpc_common_model_v1_AddGatewayResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AddGatewayResponse.Parser));
    /// <summary>
    /// Request marshaller for GetGatewayConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationRequest> __Marshaller_pelrario_grpc_common_model_v1_GetGatewayConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationRequest.Parser));
    /// <summary>
    /// Response marshaller for GetGatewayConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationResponse> __Marshaller_pelrario_grpc_common_model_v1_GetGatewayConfigurationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationResponse.Parser));
    /// <summary>
    /// Request marshaller for AssociateGateway, a unary call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayRequest> __Marshaller_pelrario_grpc_common_model_v1_AssociateGatewayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayRequest.Parser));
    /// <summary>
    /// Response marshaller for AssociateGateway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayResponse> __Marshaller_pelrario_grpc_common_model_v1_AssociateGatewayResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateGateway; firmware changes go through UpdateGatewayFirmware with
    /// its own types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateGateway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayResponse> __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayResponse.Parser));
    /// <summary>
    /// Request marshaller for DeleteGateway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayRequest> __Marshaller_pelrario_grpc_common_model_v1_DeleteGatewayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayRequest.Parser));
    /// <summary>
    /// Response marshaller for DeleteGateway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayResponse> __Marshaller_pelrario_grpc_common_model_v1_DeleteGatewayResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayResponse.Parser));
    /// <summary>
    /// Request marshaller for GetPlantShares, opening the sharing calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesRequest> __Marshaller_pelrario_grpc_common_model_v1_GetPlantSharesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesRequest.Parser));
    /// <summary>
    /// Response marshaller for GetPlantShares.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesResponse> __Marshaller_pelrario_grpc_common_model_v1_GetPlantSharesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesResponse.Parser));
    /// <summary>
    /// Request marshaller for SharePlant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SharePlantRequest> __Marshaller_pelrario_grpc_common_model_v1_SharePlantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SharePlantRequest.Parser));
    /// <summary>
    /// Response marshaller for SharePlant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SharePlantResponse> __Marshaller_pelrario_grpc_common_model_v1_SharePlantResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SharePlantResponse.Parser));
    /// <summary>
    /// Request marshaller for ShareRenew.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ShareRenewRequest> __Marshaller_pelrario_grpc_common_model_v1_ShareRenewRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ShareRenewRequest.Parser));
    /// <summary>
    /// Response marshaller for ShareRenew.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ShareRenewResponse> __Marshaller_pelrario_grpc_common_model_v1_ShareRenewResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ShareRenewResponse.Parser));
    /// <summary>
    /// Request marshaller for DeleteUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteUserRequest> __Marshaller_pelrario_grpc_common_model_v1_DeleteUserRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteUserRequest.Parser));
    /// <summary>
    /// Response marshaller for DeleteUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeleteUserResponse> __Marshaller_pelrario_grpc_common_model_v1_DeleteUserResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeleteUserResponse.Parser));
    /// <summary>
    /// Request marshaller for RenamePlant, first of the plant-level setting calls, each with its
    /// own reply type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RenamePlantRequest> __Marshaller_pelrario_grpc_common_model_v1_RenamePlantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RenamePlantRequest.Parser));
    /// <summary>
    /// Response marshaller for RenamePlant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.RenamePlantResponse> __Marshaller_pelrario_grpc_common_model_v1_RenamePlantResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.RenamePlantResponse.Parser));
    /// <summary>
    /// Request marshaller for DeletePlant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeletePlantRequest> __Marshaller_pelrario_grpc_common_model_v1_DeletePlantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeletePlantRequest.Parser));
    /// <summary>
    /// Response marshaller for DeletePlant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.DeletePlantResponse> __Marshaller_pelrario_grpc_common_model_v1_DeletePlantResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.DeletePlantResponse.Parser));
    /// <summary>
    /// Request marshaller for SetPlantTimezone.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneRequest> __Marshaller_pelrario_grpc_common_model_v1_SetPlantTimezoneRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneRequest.Parser));
    /// <summary>
    /// Response marshaller for SetPlantTimezone.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneResponse> __Marshaller_pelrario_grpc_common_model_v1_SetPlantTimezoneResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneResponse.Parser));
    /// <summary>
    /// Request marshaller for SetPlantAddress.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressRequest> __Marshaller_pelrario_grpc_common_model_v1_SetPlantAddressRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressRequest.Parser));
    /// <summary>
    /// Response marshaller for SetPlantAddress.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressResponse> __Marshaller_pelrario_grpc_common_model_v1_SetPlantAddressResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressResponse.Parser));
    /// <summary>
    /// Request marshaller for SetPlantAutoaway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayRequest> __Marshaller_pelrario_grpc_common_model_v1_SetPlantAutoawayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayRequest.Parser));
    /// <summary>
    /// Response marshaller for SetPlantAutoaway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayResponse> __Marshaller_pelrario_grpc_common_model_v1_SetPlantAutoawayResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayResponse.Parser));
    /// <summary>
    /// Request marshaller for GetFirmwareInfo, opening the firmware calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoRequest> __Marshaller_pelrario_grpc_common_model_v1_GetFirmwareInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoRequest.Parser));
    /// <summary>
    /// Response marshaller for GetFirmwareInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoResponse> __Marshaller_pelrario_grpc_common_model_v1_GetFirmwareInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateDeviceFirmwareVersion.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceFirmwareVersionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateDeviceFirmwareVersion.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionResponse> __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceFirmwareVersionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionResponse.Parser));
    /// <summary>
    /// Request marshaller for UpdateGatewayFirmware.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareRequest> __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayFirmwareRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareRequest.Parser));
    /// <summary>
    /// Response marshaller for UpdateGatewayFirmware.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareResponse> __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayFirmwareResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareResponse.Parser));
    /// <summary>
    /// Request marshaller for AdvanceQueue, which like ClearQueue replies through the
    /// CommandResponse marshaller declared near the top.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.AdvanceQueueCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_AdvanceQueueCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.AdvanceQueueCommandRequest.Parser));
    /// <summary>
    /// Last marshaller; ClearQueue reuses CommandResponse for its reply, so no queue-specific
    /// response type exists.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::PelraRio.Grpc.Common.Model.V1.ClearQueueCommandRequest> __Marshaller_pelrario_grpc_common_model_v1_ClearQueueCommandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::PelraRio.Grpc.Common.Model.V1.ClearQueueCommandRequest.Parser));

    /// <summary>
    /// Unary descriptor: exactly one PlatformCheckRequest goes out and one PlatformCheckResponse
    /// comes back. The literal "PlatformCheck" is what travels on the wire, so renaming the C#
    /// field is harmless, but changing the string breaks agreement with the other end. Both
    /// marshallers it names are initialized above it, as static field order requires; moving this
    /// field above them would hand the constructor null marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.PlatformCheckRequest, global::PelraRio.Grpc.Common.Model.V1.PlatformCheckResponse> __Method_PlatformCheck = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.PlatformCheckRequest, global::PelraRio.Grpc.Common.Model.V1.PlatformCheckResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PlatformCheck",
        __Marshaller_pelrario_grpc_common_model_v1_PlatformCheckRequest,
        __Marshaller_pelrario_grpc_common_model_v1_PlatformCheckResponse);

    /// <summary>
    /// The only DuplexStreaming call here: once started, the client may write any number of
    /// OpenNotificationChannelRequest messages and read any number of PlantStatusResponse messages,
    /// each direction ending on its own. Callers must drive reads and writes concurrently rather
    /// than await one result. The class summary names this stream's status as the source of the ids
    /// other calls take, so it is opened before them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.OpenNotificationChannelRequest, global::PelraRio.Grpc.Common.Model.V1.PlantStatusResponse> __Method_OpenNotificationChannel = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.OpenNotificationChannelRequest, global::PelraRio.Grpc.Common.Model.V1.PlantStatusResponse>(
        grpc::MethodType.DuplexStreaming,
        __ServiceName,
        "OpenNotificationChannel",
        __Marshaller_pelrario_grpc_common_model_v1_OpenNotificationChannelRequest,
        __Marshaller_pelrario_grpc_common_model_v1_PlantStatusResponse);

    /// <summary>
    /// Unary read of one device configuration; its reply type differs from
    /// ApplyDeviceConfiguration's, so the two calls evolve independently.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationResponse> __Method_GetDeviceConfiguration = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.GetDeviceConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDeviceConfiguration",
        __Marshaller_pelrario_grpc_common_model_v1_GetDeviceConfigurationRequest,
        __Marshaller_pelrario_grpc_common_model_v1_GetDeviceConfigurationResponse);

    /// <summary>
    /// Unary call named "GetUserPlants"; the full path is the service name above joined with this
    /// string.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsRequest, global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsResponse> __Method_GetUserPlants = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsRequest, global::PelraRio.Grpc.Common.Model.V1.GetUserPlantsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetUserPlants",
        __Marshaller_pelrario_grpc_common_model_v1_GetUserPlantsRequest,
        __Marshaller_pelrario_grpc_common_model_v1_GetUserPlantsResponse);

    /// <summary>
    /// Unary call for one plant; it uses the GetPlant request and response marshallers and nothing
    /// shared.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetPlantRequest, global::PelraRio.Grpc.Common.Model.V1.GetPlantResponse> __Method_GetPlant = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetPlantRequest, global::PelraRio.Grpc.Common.Model.V1.GetPlantResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPlant",
        __Marshaller_pelrario_grpc_common_model_v1_GetPlantRequest,
        __Marshaller_pelrario_grpc_common_model_v1_GetPlantResponse);

    /// <summary>
    /// Opens the run of unary commands that answer with the shared CommandResponse; on the wire
    /// they differ only by method name and request type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.CalibrateDeviceCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_CalibrateDevice = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.CalibrateDeviceCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CalibrateDevice",
        __Marshaller_pelrario_grpc_common_model_v1_CalibrateDeviceCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetModeLocked command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeLockedCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetModeLocked = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeLockedCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetModeLocked",
        __Marshaller_pelrario_grpc_common_model_v1_SetModeLockedCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetDisplayBrightness command; distinct on the wire from SetBrightness, which has its
    /// own method name and request type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetDisplayBrightnessCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetDisplayBrightness = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetDisplayBrightnessCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDisplayBrightness",
        __Marshaller_pelrario_grpc_common_model_v1_SetDisplayBrightnessCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary IdentifyDevice command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.IdentifyDeviceCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_IdentifyDevice = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.IdentifyDeviceCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IdentifyDevice",
        __Marshaller_pelrario_grpc_common_model_v1_IdentifyDeviceCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetTemperatureOffset command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetTemperatureOffsetCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetTemperatureOffset = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetTemperatureOffsetCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTemperatureOffset",
        __Marshaller_pelrario_grpc_common_model_v1_SetTemperatureOffsetCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetThermalInertia command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetThermalInertiaCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetThermalInertia = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetThermalInertiaCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetThermalInertia",
        __Marshaller_pelrario_grpc_common_model_v1_SetThermalInertiaCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetPowerSupplyMode command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPowerSupplyModeCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetPowerSupplyMode = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPowerSupplyModeCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPowerSupplyMode",
        __Marshaller_pelrario_grpc_common_model_v1_SetPowerSupplyModeCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// First of three separate mode calls; choosing Manual, Auto or Off is done by which Method is
    /// invoked, not by a field inside one shared request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeManualCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetModeManual = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeManualCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetModeManual",
        __Marshaller_pelrario_grpc_common_model_v1_SetModeManualCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetModeAuto command; see the mode trio note on SetModeManual.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeAutoCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetModeAuto = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeAutoCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetModeAuto",
        __Marshaller_pelrario_grpc_common_model_v1_SetModeAutoCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetModeOff command, the third mode call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeOffCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetModeOff = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetModeOffCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetModeOff",
        __Marshaller_pelrario_grpc_common_model_v1_SetModeOffCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetFutureProgram command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetFutureProgramCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetFutureProgram = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetFutureProgramCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetFutureProgram",
        __Marshaller_pelrario_grpc_common_model_v1_SetFutureProgramCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetSchedule command; preset schedules are added and removed through the two calls
    /// after it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetScheduleCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetSchedule = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetScheduleCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSchedule",
        __Marshaller_pelrario_grpc_common_model_v1_SetScheduleCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary AddPresetSchedule command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddPresetScheduleCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_AddPresetSchedule = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddPresetScheduleCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddPresetSchedule",
        __Marshaller_pelrario_grpc_common_model_v1_AddPresetScheduleCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary RemovePresetSchedule command; since it shares CommandResponse with the add call, the
    /// response type alone does not tell a caller which of the two it sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RemovePresetScheduleCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_RemovePresetSchedule = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RemovePresetScheduleCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemovePresetSchedule",
        __Marshaller_pelrario_grpc_common_model_v1_RemovePresetScheduleCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetName command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetNameCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetName = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetNameCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetName",
        __Marshaller_pelrario_grpc_common_model_v1_SetNameCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetTemperatureDifferential command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetTemperatureDifferentialCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetTemperatureDifferential = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetTemperatureDifferentialCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTemperatureDifferential",
        __Marshaller_pelrario_grpc_common_model_v1_SetTemperatureDifferentialCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetUnitOfMeasure command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetUnitOfMeasureCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetUnitOfMeasure = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetUnitOfMeasureCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetUnitOfMeasure",
        __Marshaller_pelrario_grpc_common_model_v1_SetUnitOfMeasureCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetSeason command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetSeasonCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetSeason = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetSeasonCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSeason",
        __Marshaller_pelrario_grpc_common_model_v1_SetSeasonCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetPin command, answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPinCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetPin = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPinCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPin",
        __Marshaller_pelrario_grpc_common_model_v1_SetPinCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetUpdateStep command, the twentieth in a row to answer with CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetUpdateStepCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetUpdateStep = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetUpdateStepCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetUpdateStep",
        __Marshaller_pelrario_grpc_common_model_v1_SetUpdateStepCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary GetBlissEvents call with its own response type, breaking the CommandResponse run.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsRequest, global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsResponse> __Method_GetBlissEvents = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsRequest, global::PelraRio.Grpc.Common.Model.V1.GetBlissEventsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBlissEvents",
        __Marshaller_pelrario_grpc_common_model_v1_GetBlissEventsRequest,
        __Marshaller_pelrario_grpc_common_model_v1_GetBlissEventsResponse);

    /// <summary>
    /// Unary AddBliss1; the Bliss1 calls are all unary with call-specific response types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddBliss1Request, global::PelraRio.Grpc.Common.Model.V1.AddBliss1Response> __Method_AddBliss1 = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddBliss1Request, global::PelraRio.Grpc.Common.Model.V1.AddBliss1Response>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddBliss1",
        __Marshaller_pelrario_grpc_common_model_v1_AddBliss1Request,
        __Marshaller_pelrario_grpc_common_model_v1_AddBliss1Response);

    /// <summary>
    /// Unary AssociateBliss1; the client awaits one reply, unlike the streaming AssociateBliss2
    /// further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Request, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Response> __Method_AssociateBliss1 = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Request, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss1Response>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AssociateBliss1",
        __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss1Request,
        __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss1Response);

    /// <summary>
    /// Unary CheckConnectionBliss1, a call with no Bliss2 equivalent in this list.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request, global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Response> __Method_CheckConnectionBliss1 = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request, global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Response>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckConnectionBliss1",
        __Marshaller_pelrario_grpc_common_model_v1_CheckConnectionBliss1Request,
        __Marshaller_pelrario_grpc_common_model_v1_CheckConnectionBliss1Response);

    /// <summary>
    /// Unary DeleteBliss1, last of the Bliss1 group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Response> __Method_DeleteBliss1 = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Response>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteBliss1",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss1Request,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss1Response);

    /// <summary>
    /// Unary AddBliss2, opening the Bliss2 group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddBliss2Request, global::PelraRio.Grpc.Common.Model.V1.AddBliss2Response> __Method_AddBliss2 = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddBliss2Request, global::PelraRio.Grpc.Common.Model.V1.AddBliss2Response>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddBliss2",
        __Marshaller_pelrario_grpc_common_model_v1_AddBliss2Request,
        __Marshaller_pelrario_grpc_common_model_v1_AddBliss2Response);

    /// <summary>
    /// The only ServerStreaming call here: one AssociateBliss2Request yields a sequence of
    /// AssociateBliss2Response messages that the client reads until the server completes the
    /// stream, so callers loop over the response stream instead of awaiting a single value.
    /// Changing this MethodType on one side only would make client and server disagree on the call
    /// shape.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Request, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Response> __Method_AssociateBliss2 = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Request, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2Response>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "AssociateBliss2",
        __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2Request,
        __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2Response);

    /// <summary>
    /// Unary DeleteBliss2 with its own response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Request, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Response> __Method_DeleteBliss2 = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Request, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2Response>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteBliss2",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2Request,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2Response);

    /// <summary>
    /// Unary AddBliss2Actuator, first of the Bliss2 actuator calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorRequest, global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorResponse> __Method_AddBliss2Actuator = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorRequest, global::PelraRio.Grpc.Common.Model.V1.AddBliss2ActuatorResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddBliss2Actuator",
        __Marshaller_pelrario_grpc_common_model_v1_AddBliss2ActuatorRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AddBliss2ActuatorResponse);

    /// <summary>
    /// Unary AssociateBliss2Actuator; despite the similar name, this is not streaming like
    /// AssociateBliss2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorRequest, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorResponse> __Method_AssociateBliss2Actuator = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorRequest, global::PelraRio.Grpc.Common.Model.V1.AssociateBliss2ActuatorResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AssociateBliss2Actuator",
        __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2ActuatorRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AssociateBliss2ActuatorResponse);

    /// <summary>
    /// Unary DeleteBliss2Actuator with its own response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorResponse> __Method_DeleteBliss2Actuator = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteBliss2ActuatorResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteBliss2Actuator",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2ActuatorRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteBliss2ActuatorResponse);

    /// <summary>
    /// Unary UpdateBliss2ActuatorHumidityParams; the only Bliss call that answers with the shared
    /// CommandResponse rather than a dedicated type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateBliss2ActuatorHumidityParamsRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_UpdateBliss2ActuatorHumidityParams = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateBliss2ActuatorHumidityParamsRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateBliss2ActuatorHumidityParams",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateBliss2ActuatorHumidityParamsRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary OpenFull, first of nine movement commands that all answer with CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.OpenFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_OpenFull = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.OpenFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OpenFull",
        __Marshaller_pelrario_grpc_common_model_v1_OpenFullCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary CloseFull, the counterpart of OpenFull.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.CloseFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_CloseFull = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.CloseFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CloseFull",
        __Marshaller_pelrario_grpc_common_model_v1_CloseFullCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StopOpenFull; a different method name and request type from StopOpen, so the server
    /// tells the two stops apart by path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopOpenFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StopOpenFull = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopOpenFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopOpenFull",
        __Marshaller_pelrario_grpc_common_model_v1_StopOpenFullCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StopCloseFull, the close-side partner of StopOpenFull.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopCloseFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StopCloseFull = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopCloseFullCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopCloseFull",
        __Marshaller_pelrario_grpc_common_model_v1_StopCloseFullCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetOpenPercent, the one positional movement command.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetOpenPercentCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetOpenPercent = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetOpenPercentCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetOpenPercent",
        __Marshaller_pelrario_grpc_common_model_v1_SetOpenPercentCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StartOpen; it is a separate call from StopOpen, so starting and stopping are two round
    /// trips.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StartOpenCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StartOpen = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StartOpenCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartOpen",
        __Marshaller_pelrario_grpc_common_model_v1_StartOpenCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StopOpen, ending what StartOpen begins.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopOpenCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StopOpen = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopOpenCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopOpen",
        __Marshaller_pelrario_grpc_common_model_v1_StopOpenCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StartClose, paired with StopClose.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StartCloseCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StartClose = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StartCloseCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartClose",
        __Marshaller_pelrario_grpc_common_model_v1_StartCloseCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StopClose, last of the movement commands.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopCloseCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StopClose = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopCloseCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopClose",
        __Marshaller_pelrario_grpc_common_model_v1_StopCloseCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SwitchOn, paired with SwitchOff; both answer with CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SwitchOnCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SwitchOn = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SwitchOnCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SwitchOn",
        __Marshaller_pelrario_grpc_common_model_v1_SwitchOnCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SwitchOff.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SwitchOffCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SwitchOff = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SwitchOffCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SwitchOff",
        __Marshaller_pelrario_grpc_common_model_v1_SwitchOffCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SetBrightness; see SetDisplayBrightness for the separate display call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetBrightnessCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SetBrightness = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetBrightnessCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetBrightness",
        __Marshaller_pelrario_grpc_common_model_v1_SetBrightnessCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SequenceSet, paired with SequenceReset.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SequenceSetCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SequenceSet = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SequenceSetCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SequenceSet",
        __Marshaller_pelrario_grpc_common_model_v1_SequenceSetCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary SequenceReset.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SequenceResetCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_SequenceReset = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SequenceResetCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SequenceReset",
        __Marshaller_pelrario_grpc_common_model_v1_SequenceResetCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StartAction, paired with StopAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StartActionCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StartAction = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StartActionCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartAction",
        __Marshaller_pelrario_grpc_common_model_v1_StartActionCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary StopAction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopActionCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_StopAction = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.StopActionCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopAction",
        __Marshaller_pelrario_grpc_common_model_v1_StopActionCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary ActivateScenario answered by CommandResponse; scenario add, update and delete use
    /// their own reply types below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ActivateScenarioCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_ActivateScenario = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ActivateScenarioCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ActivateScenario",
        __Marshaller_pelrario_grpc_common_model_v1_ActivateScenarioCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary RebootGateway, the only gateway call answered by CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RebootGatewayCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_RebootGateway = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RebootGatewayCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RebootGateway",
        __Marshaller_pelrario_grpc_common_model_v1_RebootGatewayCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Unary AddDevice with a dedicated response type, opening the device lifecycle calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.AddDeviceResponse> __Method_AddDevice = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.AddDeviceResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDevice",
        __Marshaller_pelrario_grpc_common_model_v1_AddDeviceRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AddDeviceResponse);

    /// <summary>
    /// Unary ApplyDeviceConfiguration, the write side of GetDeviceConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationResponse> __Method_ApplyDeviceConfiguration = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ApplyDeviceConfiguration",
        __Marshaller_pelrario_grpc_common_model_v1_ApplyDeviceConfigurationRequest,
        __Marshaller_pelrario_grpc_common_model_v1_ApplyDeviceConfigurationResponse);

    /// <summary>
    /// Unary UpdateDevice with a dedicated response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceResponse> __Method_UpdateDevice = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateDevice",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceRequest,
        __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceResponse);

    /// <summary>
    /// Unary DeleteDevice with a dedicated response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceResponse> __Method_DeleteDevice = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteDeviceResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteDevice",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteDeviceRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteDeviceResponse);

    /// <summary>
    /// Unary AssociateAgain with a dedicated response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateAgainRequest, global::PelraRio.Grpc.Common.Model.V1.AssociateAgainResponse> __Method_AssociateAgain = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateAgainRequest, global::PelraRio.Grpc.Common.Model.V1.AssociateAgainResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AssociateAgain",
        __Marshaller_pelrario_grpc_common_model_v1_AssociateAgainRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AssociateAgainResponse);

    /// <summary>
    /// Unary ReplaceDevice, last of the device lifecycle calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceResponse> __Method_ReplaceDevice = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceRequest, global::PelraRio.Grpc.Common.Model.V1.ReplaceDeviceResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReplaceDevice",
        __Marshaller_pelrario_grpc_common_model_v1_ReplaceDeviceRequest,
        __Marshaller_pelrario_grpc_common_model_v1_ReplaceDeviceResponse);

    /// <summary>
    /// Unary AddTalvetorButton; this group and the EnoceanButton group mirror each other call for
    /// call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonRequest, global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonResponse> __Method_AddTalvetorButton = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonRequest, global::PelraRio.Grpc.Common.Model.V1.AddTalvetorButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTalvetorButton",
        __Marshaller_pelrario_grpc_common_model_v1_AddTalvetorButtonRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AddTalvetorButtonResponse);

    /// <summary>
    /// Unary ApplyTalvetorButtonConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationResponse> __Method_ApplyTalvetorButtonConfiguration = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ApplyTalvetorButtonConfiguration",
        __Marshaller_pelrario_grpc_common_model_v1_ApplyTalvetorButtonConfigurationRequest,
        __Marshaller_pelrario_grpc_common_model_v1_ApplyTalvetorButtonConfigurationResponse);

    /// <summary>
    /// Unary UpdateTalvetorButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonResponse> __Method_UpdateTalvetorButton = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateTalvetorButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateTalvetorButton",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateTalvetorButtonRequest,
        __Marshaller_pelrario_grpc_common_model_v1_UpdateTalvetorButtonResponse);

    /// <summary>
    /// Unary DeleteTalvetorButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonResponse> __Method_DeleteTalvetorButton = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteTalvetorButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTalvetorButton",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteTalvetorButtonRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteTalvetorButtonResponse);

    /// <summary>
    /// Unary AddEnoceanButton, first of the EnoceanButton group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonRequest, global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonResponse> __Method_AddEnoceanButton = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonRequest, global::PelraRio.Grpc.Common.Model.V1.AddEnoceanButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddEnoceanButton",
        __Marshaller_pelrario_grpc_common_model_v1_AddEnoceanButtonRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AddEnoceanButtonResponse);

    /// <summary>
    /// Unary ApplyEnoceanButtonConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationResponse> __Method_ApplyEnoceanButtonConfiguration = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.ApplyEnoceanButtonConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ApplyEnoceanButtonConfiguration",
        __Marshaller_pelrario_grpc_common_model_v1_ApplyEnoceanButtonConfigurationRequest,
        __Marshaller_pelrario_grpc_common_model_v1_ApplyEnoceanButtonConfigurationResponse);

    /// <summary>
    /// Unary UpdateEnoceanButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonResponse> __Method_UpdateEnoceanButton = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateEnoceanButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateEnoceanButton",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateEnoceanButtonRequest,
        __Marshaller_pelrario_grpc_common_model_v1_UpdateEnoceanButtonResponse);

    /// <summary>
    /// Unary DeleteEnoceanButton.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonResponse> __Method_DeleteEnoceanButton = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteEnoceanButtonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteEnoceanButton",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteEnoceanButtonRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteEnoceanButtonResponse);

    /// <summary>
    /// Unary AddScenario with a dedicated response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddScenarioRequest, global::PelraRio.Grpc.Common.Model.V1.AddScenarioResponse> __Method_AddScenario = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddScenarioRequest, global::PelraRio.Grpc.Common.Model.V1.AddScenarioResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddScenario",
        __Marshaller_pelrario_grpc_common_model_v1_AddScenarioRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AddScenarioResponse);

    /// <summary>
    /// Unary UpdateScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioResponse> __Method_UpdateScenario = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateScenarioResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateScenario",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateScenarioRequest,
        __Marshaller_pelrario_grpc_common_model_v1_UpdateScenarioResponse);

    /// <summary>
    /// Unary DeleteScenario.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioResponse> __Method_DeleteScenario = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteScenarioResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteScenario",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteScenarioRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteScenarioResponse);

    /// <summary>
    /// Unary UpdateRemote; its response marshaller is the RemoteResponse one, not a type named
    /// after the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateRemoteRequest, global::PelraRio.Grpc.Common.Model.V1.RemoteResponse> __Method_UpdateRemote = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateRemoteRequest, global::PelraRio.Grpc.Common.Model.V1.RemoteResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateRemote",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateRemoteRequest,
        __Marshaller_pelrario_grpc_common_model_v1_RemoteResponse);

    /// <summary>
    /// Unary MoveRemote with a call-specific response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.MoveRemoteRequest, global::PelraRio.Grpc.Common.Model.V1.MoveRemoteResponse> __Method_MoveRemote = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.MoveRemoteRequest, global::PelraRio.Grpc.Common.Model.V1.MoveRemoteResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MoveRemote",
        __Marshaller_pelrario_grpc_common_model_v1_MoveRemoteRequest,
        __Marshaller_pelrario_grpc_common_model_v1_MoveRemoteResponse);

    /// <summary>
    /// Unary RemoveRemoteFromRoom.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomRequest, global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomResponse> __Method_RemoveRemoteFromRoom = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomRequest, global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveRemoteFromRoom",
        __Marshaller_pelrario_grpc_common_model_v1_RemoveRemoteFromRoomRequest,
        __Marshaller_pelrario_grpc_common_model_v1_RemoveRemoteFromRoomResponse);

    /// <summary>
    /// Unary UpdateRoom, answered through the RoomResponse marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateRoomRequest, global::PelraRio.Grpc.Common.Model.V1.RoomResponse> __Method_UpdateRoom = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateRoomRequest, global::PelraRio.Grpc.Common.Model.V1.RoomResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateRoom",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateRoomRequest,
        __Marshaller_pelrario_grpc_common_model_v1_RoomResponse);

    /// <summary>
    /// Unary ClearClients.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ClearClientsRequest, global::PelraRio.Grpc.Common.Model.V1.ClearClientsResponse> __Method_ClearClients = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ClearClientsRequest, global::PelraRio.Grpc.Common.Model.V1.ClearClientsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearClients",
        __Marshaller_pelrario_grpc_common_model_v1_ClearClientsRequest,
        __Marshaller_pelrario_grpc_common_model_v1_ClearClientsResponse);

    /// <summary>
    /// Unary AddGateway, opening the gateway lifecycle calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.AddGatewayResponse> __Method_AddGateway = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.AddGatewayResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddGateway",
        __Marshaller_pelrario_grpc_common_model_v1_AddGatewayRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AddGatewayResponse);

    /// <summary>
    /// Unary GetGatewayConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationResponse> __Method_GetGatewayConfiguration = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationRequest, global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetGatewayConfiguration",
        __Marshaller_pelrario_grpc_common_model_v1_GetGatewayConfigurationRequest,
        __Marshaller_pelrario_grpc_common_model_v1_GetGatewayConfigurationResponse);

    /// <summary>
    /// Unary AssociateGateway; unary like AssociateBliss1, not streaming like AssociateBliss2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayResponse> __Method_AssociateGateway = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AssociateGateway",
        __Marshaller_pelrario_grpc_common_model_v1_AssociateGatewayRequest,
        __Marshaller_pelrario_grpc_common_model_v1_AssociateGatewayResponse);

    /// <summary>
    /// Unary UpdateGateway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayResponse> __Method_UpdateGateway = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateGateway",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayRequest,
        __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayResponse);

    /// <summary>
    /// Unary DeleteGateway.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayResponse> __Method_DeleteGateway = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteGateway",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteGatewayRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteGatewayResponse);

    /// <summary>
    /// Unary GetPlantShares, opening the sharing calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesRequest, global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesResponse> __Method_GetPlantShares = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesRequest, global::PelraRio.Grpc.Common.Model.V1.GetPlantSharesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPlantShares",
        __Marshaller_pelrario_grpc_common_model_v1_GetPlantSharesRequest,
        __Marshaller_pelrario_grpc_common_model_v1_GetPlantSharesResponse);

    /// <summary>
    /// Unary SharePlant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SharePlantRequest, global::PelraRio.Grpc.Common.Model.V1.SharePlantResponse> __Method_SharePlant = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SharePlantRequest, global::PelraRio.Grpc.Common.Model.V1.SharePlantResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SharePlant",
        __Marshaller_pelrario_grpc_common_model_v1_SharePlantRequest,
        __Marshaller_pelrario_grpc_common_model_v1_SharePlantResponse);

    /// <summary>
    /// Unary ShareRenew.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ShareRenewRequest, global::PelraRio.Grpc.Common.Model.V1.ShareRenewResponse> __Method_ShareRenew = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ShareRenewRequest, global::PelraRio.Grpc.Common.Model.V1.ShareRenewResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ShareRenew",
        __Marshaller_pelrario_grpc_common_model_v1_ShareRenewRequest,
        __Marshaller_pelrario_grpc_common_model_v1_ShareRenewResponse);

    /// <summary>
    /// Unary DeleteUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteUserRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteUserResponse> __Method_DeleteUser = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeleteUserRequest, global::PelraRio.Grpc.Common.Model.V1.DeleteUserResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteUser",
        __Marshaller_pelrario_grpc_common_model_v1_DeleteUserRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeleteUserResponse);

    /// <summary>
    /// Unary RenamePlant, first of the plant settings calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RenamePlantRequest, global::PelraRio.Grpc.Common.Model.V1.RenamePlantResponse> __Method_RenamePlant = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.RenamePlantRequest, global::PelraRio.Grpc.Common.Model.V1.RenamePlantResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RenamePlant",
        __Marshaller_pelrario_grpc_common_model_v1_RenamePlantRequest,
        __Marshaller_pelrario_grpc_common_model_v1_RenamePlantResponse);

    /// <summary>
    /// Unary DeletePlant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeletePlantRequest, global::PelraRio.Grpc.Common.Model.V1.DeletePlantResponse> __Method_DeletePlant = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.DeletePlantRequest, global::PelraRio.Grpc.Common.Model.V1.DeletePlantResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeletePlant",
        __Marshaller_pelrario_grpc_common_model_v1_DeletePlantRequest,
        __Marshaller_pelrario_grpc_common_model_v1_DeletePlantResponse);

    /// <summary>
    /// Unary SetPlantTimezone; unlike the device-level Set commands, it has its own response type
    /// instead of CommandResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneRequest, global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneResponse> __Method_SetPlantTimezone = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneRequest, global::PelraRio.Grpc.Common.Model.V1.SetPlantTimezoneResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPlantTimezone",
        __Marshaller_pelrario_grpc_common_model_v1_SetPlantTimezoneRequest,
        __Marshaller_pelrario_grpc_common_model_v1_SetPlantTimezoneResponse);

    /// <summary>
    /// Unary SetPlantAddress with its own response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressRequest, global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressResponse> __Method_SetPlantAddress = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressRequest, global::PelraRio.Grpc.Common.Model.V1.SetPlantAddressResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPlantAddress",
        __Marshaller_pelrario_grpc_common_model_v1_SetPlantAddressRequest,
        __Marshaller_pelrario_grpc_common_model_v1_SetPlantAddressResponse);

    /// <summary>
    /// Unary SetPlantAutoaway with its own response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayRequest, global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayResponse> __Method_SetPlantAutoaway = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayRequest, global::PelraRio.Grpc.Common.Model.V1.SetPlantAutoawayResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetPlantAutoaway",
        __Marshaller_pelrario_grpc_common_model_v1_SetPlantAutoawayRequest,
        __Marshaller_pelrario_grpc_common_model_v1_SetPlantAutoawayResponse);

    /// <summary>
    /// Unary GetFirmwareInfo, opening the firmware calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoRequest, global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoResponse> __Method_GetFirmwareInfo = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoRequest, global::PelraRio.Grpc.Common.Model.V1.GetFirmwareInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFirmwareInfo",
        __Marshaller_pelrario_grpc_common_model_v1_GetFirmwareInfoRequest,
        __Marshaller_pelrario_grpc_common_model_v1_GetFirmwareInfoResponse);

    /// <summary>
    /// Unary UpdateDeviceFirmwareVersion with a dedicated response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionResponse> __Method_UpdateDeviceFirmwareVersion = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateDeviceFirmwareVersionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateDeviceFirmwareVersion",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceFirmwareVersionRequest,
        __Marshaller_pelrario_grpc_common_model_v1_UpdateDeviceFirmwareVersionResponse);

    /// <summary>
    /// Unary UpdateGatewayFirmware with a dedicated response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareResponse> __Method_UpdateGatewayFirmware = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareRequest, global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayFirmwareResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateGatewayFirmware",
        __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayFirmwareRequest,
        __Marshaller_pelrario_grpc_common_model_v1_UpdateGatewayFirmwareResponse);

    /// <summary>
    /// Unary AdvanceQueue, answered by the shared CommandResponse marshaller declared near the top.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AdvanceQueueCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_AdvanceQueue = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.AdvanceQueueCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AdvanceQueue",
        __Marshaller_pelrario_grpc_common_model_v1_AdvanceQueueCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

    /// <summary>
    /// Last descriptor, unary ClearQueue answered by CommandResponse; any new call added after it
    /// must also come after the marshallers it names, since static initializers run in declaration
    /// order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ClearQueueCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse> __Method_ClearQueue = new grpc::Method<global::PelraRio.Grpc.Common.Model.V1.ClearQueueCommandRequest, global::PelraRio.Grpc.Common.Model.V1.CommandResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearQueue",
        __Marshaller_pelrario_grpc_common_model_v1_ClearQueueCommandRequest,
        __Marshaller_pelrario_grpc_common_model_v1_CommandResponse);

  }
}
#endregion
