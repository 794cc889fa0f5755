// A stand-in for the cloud service's PelraRio gRPC service: plant data kept in memory by Store, commands answered Ok, a notification channel per client.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Core.Interceptors;
using PelraRio.Grpc.Common.Model.V1;
using static Cloud.Store;
using Service = PelraRio.Grpc.Common.Model.V1.PelraRio;

namespace Cloud
{
    /// <summary>
    /// Lets a call through only with a valid access token of the sign-in stand-in (PlatformCheck needs none).
    /// </summary>
    public class AuthInterceptor : Interceptor
    {
        private readonly SignIn signIn;
        private readonly Store store;

        public AuthInterceptor(SignIn signIn, Store store) => (this.signIn, this.store) = (signIn, store);

        private void Authenticate(ServerCallContext context)
        {
            if (context.Method.EndsWith("/PlatformCheck"))
            {
                return;
            }

            context.UserState["user"] = signIn.Authenticate(context.RequestHeaders.GetValue("authorization"))
                ?? throw new RpcException(new Status(StatusCode.Unauthenticated, "Missing or invalid access token"));
        }

        public override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(TRequest request, ServerCallContext context, UnaryServerMethod<TRequest, TResponse> continuation)
        {
            Authenticate(context);
            lock (store)
            {
                store.Received.Add((IMessage)request);
            }

            return continuation(request, context);
        }

        public override Task ServerStreamingServerHandler<TRequest, TResponse>(TRequest request, IServerStreamWriter<TResponse> responseStream, ServerCallContext context, ServerStreamingServerMethod<TRequest, TResponse> continuation)
        {
            Authenticate(context);
            return continuation(request, responseStream, context);
        }

        public override Task DuplexStreamingServerHandler<TRequest, TResponse>(IAsyncStreamReader<TRequest> requestStream, IServerStreamWriter<TResponse> responseStream, ServerCallContext context, DuplexStreamingServerMethod<TRequest, TResponse> continuation)
        {
            Authenticate(context);
            return continuation(requestStream, responseStream, context);
        }
    }

    public class PelraRioService : Service.PelraRioBase
    {
        private readonly Store store;

        public PelraRioService(Store store) => this.store = store;

        /// <summary>
        /// Runs one call on the store; a Failure becomes the response's Error and FailReason.
        /// </summary>
        private Task<T> Do<T>(ServerCallContext context, Func<User, T> call) where T : IMessage, new()
        {
            lock (store)
            {
                try
                {
                    return Task.FromResult(call((User)context.UserState["user"]));
                }
                catch (Failure e)
                {
                    var response = new T();
                    response.Descriptor.FindFieldByName("request_result").Accessor.SetValue(response, RequestResult.Error);
                    response.Descriptor.FindFieldByName("fail_reason").Accessor.SetValue(response, e.Reason);
                    return Task.FromResult(response);
                }
            }
        }

        /// <summary>
        /// A change of the plant the request names; the others on the plant are told to reload it.
        /// </summary>
        private Task<T> Edit<T>(ServerCallContext context, IEntityWithClientInfo request, string plantId, Func<Plant, T> change) where T : IMessage, new() =>
            Do(context, u =>
            {
                var plant = store.Find(plantId, u);
                var response = change(plant);
                store.Changed(plant, request.ClientInfo);
                return response;
            });

        private Task<T> Edit<T>(ServerCallContext context, IEntityWithClientInfo request, string plantId, Action<Plant> change) where T : IMessage, new() =>
            Edit(context, request, plantId, p => { change(p); return new T(); });

        /// <summary>
        /// A command to a Yesly device: its state changes and every client on the plant hears of it.
        /// </summary>
        private Task<CommandResponse> Yesly(ServerCallContext context, IYeslyCommandRequest request, Action<YeslyDeviceUpdate> change) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                var device = DeviceOf(plant, request.DeviceId);
                if (!plant.States.TryGetValue(device.Id, out var state))
                {
                    plant.States[device.Id] = state = new YeslyDeviceUpdate { DeviceId = device.Id, DeviceTag = device.Tag, Ch1Status = DeviceStatus.Off, Ch2Status = DeviceStatus.Off };
                }

                change(state);
                store.Push(plant, new PlantStatusResponse { StatusType = YeslyUpdate, Plant = plant.Versions, YeslyDeviceUpdates = { state.Clone() } });
                return new CommandResponse();
            });

        private Task<CommandResponse> Switch(ServerCallContext context, IYeslyCommandRequest request, int? channel, bool on) =>
            Yesly(context, request, s =>
            {
                if (channel == 2)
                {
                    s.Ch2Status = on ? DeviceStatus.On : DeviceStatus.Off;
                }
                else
                {
                    s.Ch1Status = on ? DeviceStatus.On : DeviceStatus.Off;
                }
            });

        private Task<CommandResponse> Position(ServerCallContext context, IYeslyCommandRequest request, int percent) =>
            Yesly(context, request, s => { s.ChannelValue = percent; s.Ch1Status = percent > 0 ? DeviceStatus.On : DeviceStatus.Off; });

        /// <summary>
        /// A command to a thermostat: what it changes is stored and every client on the plant hears of it.
        /// </summary>
        private Task<CommandResponse> Bliss(ServerCallContext context, IRequestWithDeviceInfo request, Action<Plant, BlissDevice> change = null) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                var bliss = BlissOf(plant, request.DeviceId);
                change?.Invoke(plant, bliss);
                bliss.LastUpdate = DateTime.UtcNow.ToString("o");
                store.Push(plant, new PlantStatusResponse { StatusType = BlissNetworkUpdate, Plant = plant.Versions, BlissDeviceUpdates = { bliss.Clone() } });
                return new CommandResponse();
            });

        // A client that does not say who it is (client id and build) is refused.
        public override Task<PlatformCheckResponse> PlatformCheck(PlatformCheckRequest request, ServerCallContext context) =>
            Task.FromResult(Guid.TryParse(request.ClientInfo?.ClientId, out _) && request.ClientInfo.ClientBuild > 0
                ? new PlatformCheckResponse()
                : new PlatformCheckResponse { RequestResult = RequestResult.Error, FailReason = FailReason.MalformedRequest });

        public override async Task OpenNotificationChannel(IAsyncStreamReader<OpenNotificationChannelRequest> requestStream, IServerStreamWriter<PlantStatusResponse> responseStream, ServerCallContext context)
        {
            var listener = new Listener { User = (User)context.UserState["user"] };
            var writer = Task.Run(async () =>
            {
                await foreach (var message in listener.Out.Reader.ReadAllAsync())
                {
                    await responseStream.WriteAsync(message);
                }
            });

            lock (store)
            {
                store.Listeners.Add(listener);
            }

            try
            {
                await foreach (var request in requestStream.ReadAllAsync(context.CancellationToken))
                {
                    lock (store)
                    {
                        listener.ClientId = request.ClientInfo?.ClientId;
                        if (request.RequestType == NotificationRequestType.OpenChannel)
                        {
                            listener.Out.Writer.TryWrite(new PlantStatusResponse { ResponseType = NotificationResponseType.ChannelOpened });
                        }
                        else if (request.RequestType == NotificationRequestType.ChangePlant)
                        {
                            var found = store.Plants.TryGetValue(request.PlantId ?? "", out var plant) && Role(plant, listener.User) != null;
                            listener.PlantId = found ? request.PlantId : null;
                            listener.Out.Writer.TryWrite(new PlantStatusResponse
                            {
                                ResponseType = NotificationResponseType.ChangePlant,
                                PlantId = request.PlantId ?? "",
                                RequestResult = found ? RequestResult.Ok : RequestResult.Error,
                                FailReason = found ? FailReason.None : FailReason.EntityNotFound,
                            });
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            finally
            {
                lock (store)
                {
                    store.Listeners.Remove(listener);
                }

                listener.Out.Writer.TryComplete();
            }

            try
            {
                await writer;
            }
            catch (Exception)
            {
                // The client went away while a notification was being written.
            }
        }

        public override Task<GetUserPlantsResponse> GetUserPlants(GetUserPlantsRequest request, ServerCallContext context) =>
            Do(context, u => new GetUserPlantsResponse
            {
                Plants =
                {
                    store.PlantsOf(u).Select(p => new UserPlant
                    {
                        Id = p.Details.PlantId, Name = p.Details.Name, UserRole = Role(p, u), Address1 = p.Details.Address1 ?? "", Address2 = p.Details.Address2 ?? "",
                        Zip = p.Details.Zip ?? "", City = p.Details.City ?? "", Country = p.Details.Country ?? "", Lat = p.Details.Lat, Lng = p.Details.Lng,
                    }),
                },
            });

        public override Task<GetPlantResponse> GetPlant(GetPlantRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                var details = plant.Details.Clone();
                details.Role = Role(plant, u);
                details.ClientSerial = plant.SerialOf(request.ClientInfo?.ClientId);
                return new GetPlantResponse { Plant = details, PlantUpdate = plant.Update.Clone() };
            });

        public override Task<GetDeviceConfigurationResponse> GetDeviceConfiguration(GetDeviceConfigurationRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                var bliss = plant.Details.BlissDevices.FirstOrDefault(b => b.Id == request.DeviceId);
                var response = new GetDeviceConfigurationResponse { PlantId = plant.Details.PlantId, DeviceId = request.DeviceId, DeviceTag = bliss?.Tag ?? DeviceOf(plant, request.DeviceId).Tag };
                if (bliss != null)
                {
                    response.Bliss2Configuration = new Bliss2Configuration { Settings = bliss.Settings };
                }

                return response;
            });

        // Thermostat commands.
        public override Task<CommandResponse> CalibrateDevice(CalibrateDeviceCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetModeLocked(SetModeLockedCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetDisplayBrightness(SetDisplayBrightnessCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> IdentifyDevice(IdentifyDeviceCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetTemperatureOffset(SetTemperatureOffsetCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetThermalInertia(SetThermalInertiaCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetPowerSupplyMode(SetPowerSupplyModeCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetModeManual(SetModeManualCommandRequest request, ServerCallContext context) => Bliss(context, request, (p, b) => Record(p, b, 2, request.SetPoint));

        public override Task<CommandResponse> SetModeAuto(SetModeAutoCommandRequest request, ServerCallContext context) => Bliss(context, request, (p, b) => Record(p, b, 1, null));

        public override Task<CommandResponse> SetModeOff(SetModeOffCommandRequest request, ServerCallContext context) => Bliss(context, request, (p, b) => Record(p, b, 0, null));

        public override Task<CommandResponse> SetFutureProgram(SetFutureProgramCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetSchedule(SetScheduleCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> AddPresetSchedule(AddPresetScheduleCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> RemovePresetSchedule(RemovePresetScheduleCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetName(SetNameCommandRequest request, ServerCallContext context) => Bliss(context, request, (p, b) => b.Name = request.Name);

        public override Task<CommandResponse> SetTemperatureDifferential(SetTemperatureDifferentialCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetUnitOfMeasure(SetUnitOfMeasureCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetSeason(SetSeasonCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> SetPin(SetPinCommandRequest request, ServerCallContext context) => Bliss(context, request, (p, b) => b.Pin = request.Reset ? "" : request.Pin ?? "");

        public override Task<CommandResponse> SetUpdateStep(SetUpdateStepCommandRequest request, ServerCallContext context) => Bliss(context, request);

        public override Task<CommandResponse> UpdateBliss2ActuatorHumidityParams(UpdateBliss2ActuatorHumidityParamsRequest request, ServerCallContext context) =>
            Edit<CommandResponse>(context, request, request.PlantId, p => { BlissOf(p, request.DeviceId); });

        public override Task<GetBlissEventsResponse> GetBlissEvents(GetBlissEventsRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                var id = BlissOf(plant, request.DeviceId).Id;
                DateTime from = request.From?.ToDateTime() ?? DateTime.MinValue, to = request.To?.ToDateTime() ?? DateTime.MaxValue;
                return new GetBlissEventsResponse
                {
                    RequestResult = RequestResult.Accepted,
                    DailyEvents =
                    {
                        plant.History.Where(e => e.DeviceId == id && e.Time >= from && e.Time <= to)
                            .GroupBy(e => e.Time.Date)
                            .Select(g => new DailyEvent { Day = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateTime.SpecifyKind(g.Key, DateTimeKind.Utc)), Events = { g.Select(e => e.Event) } }),
                    },
                };
            });

        // Thermostats.
        public override Task<AddBliss1Response> AddBliss1(AddBliss1Request request, ServerCallContext context) =>
            Do(context, u => AddBliss(u, request.Plant, request.Room, request.ClientInfo, new BlissDevice { Tag = "BLISS1", IsPendingConnection = true }, (id, plant) => new AddBliss1Response { DeviceId = id, PlantId = plant }));

        public override Task<AssociateBliss1Response> AssociateBliss1(AssociateBliss1Request request, ServerCallContext context) =>
            Edit(context, request, request.PlantId, p =>
            {
                var bliss = BlissOf(p, request.DeviceId);
                (bliss.SerialNumber, bliss.Tz, bliss.IsPendingConnection) = (request.SerialNumber, request.Timezone, false);
                return new AssociateBliss1Response { IsConnected = true, DeviceId = bliss.Id };
            });

        public override Task<CheckConnectionBliss1Response> CheckConnectionBliss1(CheckConnectionBliss1Request request, ServerCallContext context) =>
            Do(context, u => new CheckConnectionBliss1Response { IsConnected = store.Find(request.PlantId, u).Details.BlissDevices.Any(b => b.SerialNumber == request.SerialNumber && b.IsPendingConnection == false) });

        public override Task<DeleteBliss1Response> DeleteBliss1(DeleteBliss1Request request, ServerCallContext context) =>
            Edit<DeleteBliss1Response>(context, request, request.PlantId, p => Remove(p, BlissOf(p, request.DeviceId).Id));

        public override Task<AddBliss2Response> AddBliss2(AddBliss2Request request, ServerCallContext context) =>
            Do(context, u => AddBliss(u, request.Plant, request.Room, request.ClientInfo, new BlissDevice { Tag = "BLISS2", GatewayId = request.GatewayId, IsPendingConnection = true }, (id, plant) => new AddBliss2Response { DeviceId = id, PlantId = plant }));

        private T AddBliss<T>(User u, PlantSelector selector, RoomAdd room, ClientInfo from, BlissDevice bliss, Func<string, string, T> response)
        {
            var plant = store.Find(selector, u);
            bliss.Id = NewId();
            plant.Details.BlissDevices.Add(bliss);
            AddRooms(plant, new[] { room }, blissId: bliss.Id);
            store.Changed(plant, from);
            return response(bliss.Id, plant.Details.PlantId);
        }

        public override async Task AssociateBliss2(AssociateBliss2Request request, IServerStreamWriter<AssociateBliss2Response> responseStream, ServerCallContext context)
        {
            var address = "01" + Convert.ToHexString(RandomNumberGenerator.GetBytes(3));
            var found = await Do(context, u =>
            {
                var bliss = BlissOf(store.Find(request.PlantId, u), request.DeviceId);
                return new AssociateBliss2Response();
            });
            if (found.RequestResult == RequestResult.Error)
            {
                await responseStream.WriteAsync(found);
                return;
            }

            foreach (var (status, percentage) in new[] { (Bliss2AddStatus.Added, 30), (Bliss2AddStatus.Configuring, 60), (Bliss2AddStatus.Completed, 100) })
            {
                await Task.Delay(100, context.CancellationToken);
                await responseStream.WriteAsync(new AssociateBliss2Response { Progress = new Bliss2AddProgress { Status = status, Address = address, Percentage = percentage } });
            }

            await Edit<AssociateBliss2Response>(context, request, request.PlantId, p =>
            {
                var bliss = BlissOf(p, request.DeviceId);
                (bliss.SerialNumber, bliss.Tz, bliss.IsPendingConnection) = (address, request.Timezone, false);
            });
        }

        public override Task<DeleteBliss2Response> DeleteBliss2(DeleteBliss2Request request, ServerCallContext context) =>
            Edit<DeleteBliss2Response>(context, request, request.PlantId, p => Remove(p, BlissOf(p, request.DeviceId).Id));

        public override Task<AddBliss2ActuatorResponse> AddBliss2Actuator(AddBliss2ActuatorRequest request, ServerCallContext context) =>
            Do(context, u => AddBliss(u, request.Plant, null, request.ClientInfo,
                new BlissDevice { Tag = "1321", Name = request.Name, GatewayId = request.GatewayId ?? "", SerialNumber = request.QrCode ?? "", IsPendingConnection = true },
                (id, plant) => new AddBliss2ActuatorResponse { DeviceId = id }));

        public override Task<AssociateBliss2ActuatorResponse> AssociateBliss2Actuator(AssociateBliss2ActuatorRequest request, ServerCallContext context) =>
            Edit(context, request, request.PlantId, p =>
            {
                var bliss = BlissOf(p, request.DeviceId);
                (bliss.SerialNumber, bliss.Tz, bliss.IsPendingConnection) = (request.QrCode, request.Timezone, false);
                return new AssociateBliss2ActuatorResponse { DeviceId = bliss.Id };
            });

        public override Task<DeleteBliss2ActuatorResponse> DeleteBliss2Actuator(DeleteBliss2ActuatorRequest request, ServerCallContext context) =>
            Edit<DeleteBliss2ActuatorResponse>(context, request, request.PlantId, p => Remove(p, BlissOf(p, request.DeviceId).Id));

        // Yesly commands.
        public override Task<CommandResponse> OpenFull(OpenFullCommandRequest request, ServerCallContext context) => Position(context, request, 100);

        public override Task<CommandResponse> CloseFull(CloseFullCommandRequest request, ServerCallContext context) => Position(context, request, 0);

        public override Task<CommandResponse> StopOpenFull(StopOpenFullCommandRequest request, ServerCallContext context) => Yesly(context, request, s => { });

        public override Task<CommandResponse> StopCloseFull(StopCloseFullCommandRequest request, ServerCallContext context) => Yesly(context, request, s => { });

        public override Task<CommandResponse> SetOpenPercent(SetOpenPercentCommandRequest request, ServerCallContext context) => Position(context, request, request.OpenPercent);

        public override Task<CommandResponse> StartOpen(StartOpenCommandRequest request, ServerCallContext context) => Yesly(context, request, s => s.Ch1Status = DeviceStatus.On);

        public override Task<CommandResponse> StopOpen(StopOpenCommandRequest request, ServerCallContext context) => Yesly(context, request, s => { });

        public override Task<CommandResponse> StartClose(StartCloseCommandRequest request, ServerCallContext context) => Yesly(context, request, s => s.Ch2Status = DeviceStatus.On);

        public override Task<CommandResponse> StopClose(StopCloseCommandRequest request, ServerCallContext context) => Yesly(context, request, s => { });

        public override Task<CommandResponse> SwitchOn(SwitchOnCommandRequest request, ServerCallContext context) => Switch(context, request, request.Channel, true);

        public override Task<CommandResponse> SwitchOff(SwitchOffCommandRequest request, ServerCallContext context) => Switch(context, request, request.Channel, false);

        public override Task<CommandResponse> SetBrightness(SetBrightnessCommandRequest request, ServerCallContext context) => Position(context, request, request.Brightness);

        public override Task<CommandResponse> SequenceSet(SequenceSetCommandRequest request, ServerCallContext context) => Switch(context, request, null, true);

        public override Task<CommandResponse> SequenceReset(SequenceResetCommandRequest request, ServerCallContext context) => Switch(context, request, null, false);

        public override Task<CommandResponse> StartAction(StartActionCommandRequest request, ServerCallContext context) => Switch(context, request, request.Channel, true);

        public override Task<CommandResponse> StopAction(StopActionCommandRequest request, ServerCallContext context) => Switch(context, request, request.Channel, false);

        public override Task<CommandResponse> ActivateScenario(ActivateScenarioCommandRequest request, ServerCallContext context) =>
            Do(context, u => { VirtualButtonOf(store.Find(request.PlantId, u), request.ScenarioId); return new CommandResponse(); });

        public override Task<CommandResponse> RebootGateway(RebootGatewayCommandRequest request, ServerCallContext context) =>
            Do(context, u => { GatewayOf(store.Find(request.PlantId, u), request.GatewayId); return new CommandResponse(); });

        public override Task<CommandResponse> AdvanceQueue(AdvanceQueueCommandRequest request, ServerCallContext context) =>
            Do(context, u => { DeviceOf(store.Find(request.PlantId, u), request.DeviceId); return new CommandResponse(); });

        public override Task<CommandResponse> ClearQueue(ClearQueueCommandRequest request, ServerCallContext context) =>
            Do(context, u => { DeviceOf(store.Find(request.PlantId, u), request.DeviceId); return new CommandResponse(); });

        // Yesly devices.
        public override Task<AddDeviceResponse> AddDevice(AddDeviceRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.Plant, u);
                var device = new YeslyDevice
                {
                    Id = NewId(), Tag = request.Device?.Tag ?? "", PlantId = plant.Details.PlantId, GatewayId = request.Device?.GatewayId ?? "",
                    Configuration = request.Device?.Configuration ?? "", LastSave = Now,
                };
                plant.Details.YeslyDevices.Add(device);
                plant.Update.YeslyDevices.Add(device.Clone());
                AddRooms(plant, request.Rooms, device.Id);
                store.Changed(plant, request.ClientInfo);
                return new AddDeviceResponse { DeviceId = device.Id, PlantId = plant.Details.PlantId };
            });

        public override Task<ApplyDeviceConfigurationResponse> ApplyDeviceConfiguration(ApplyDeviceConfigurationRequest request, ServerCallContext context) =>
            Edit<ApplyDeviceConfigurationResponse>(context, request, request.PlantId, p =>
            {
                var device = DeviceOf(p, request.DeviceId);
                device.Address = request.DeviceAddress ?? device.Address;
                device.FirmwareVersion = request.FirmwareVersion ?? device.FirmwareVersion;
                SetDeviceKeys(p, device.Id, request.Keys);
                var pending = p.Update.YeslyDevices.FirstOrDefault(d => d.Id == device.Id);
                if (request.ConfigurationApplied && pending != null)
                {
                    device.Configuration = pending.Configuration;
                    p.Update.YeslyDevices.Remove(pending);
                }

                // Commits what was written to the device and forgets what was cleared from it.
                Func<Key, bool> added = k => k.DeviceId == device.Id && (request.AddedButtonIds.Contains(k.DeviceButtonId ?? "") || request.AddedScenarioIds.Contains(k.ScenarioId ?? ""));
                Func<Key, bool> removed = k => k.DeviceId == device.Id && (request.RemovedButtonIds.Contains(k.DeviceButtonId ?? "") || request.RemovedScenarioIds.Contains(k.ScenarioId ?? ""));
                p.Details.Keys.AddRange(p.Update.Keys.Where(added).ToList());
                p.Update.Keys.RemoveWhere(added);
                p.Details.Scenarios.AddRange(p.Update.Scenarios.Where(s => request.AddedScenarioIds.Contains(s.Id)).ToList());
                p.Update.Scenarios.RemoveWhere(s => request.AddedScenarioIds.Contains(s.Id));
                p.Details.Keys.RemoveWhere(removed);
                p.Update.KeysToDelete.RemoveWhere(removed);
                p.Details.Scenarios.RemoveWhere(s => request.RemovedScenarioIds.Contains(s.Id));
            });

        public override Task<UpdateDeviceResponse> UpdateDevice(UpdateDeviceRequest request, ServerCallContext context) =>
            Edit<UpdateDeviceResponse>(context, request, request.PlantId, p =>
            {
                var pending = DeviceOf(p, request.DeviceId).Clone();
                pending.Configuration = request.Configuration;
                p.Update.YeslyDevices.RemoveWhere(d => d.Id == pending.Id);
                p.Update.YeslyDevices.Add(pending);
            });

        public override Task<DeleteDeviceResponse> DeleteDevice(DeleteDeviceRequest request, ServerCallContext context) =>
            Edit<DeleteDeviceResponse>(context, request, request.PlantId, p => Remove(p, DeviceOf(p, request.DeviceId).Id));

        public override Task<AssociateAgainResponse> AssociateAgain(AssociateAgainRequest request, ServerCallContext context) =>
            Edit<AssociateAgainResponse>(context, request, request.PlantId, p => SetDeviceKeys(p, DeviceOf(p, request.DeviceId).Id, request.Keys));

        public override Task<ReplaceDeviceResponse> ReplaceDevice(ReplaceDeviceRequest request, ServerCallContext context) =>
            Edit<ReplaceDeviceResponse>(context, request, request.PlantId, p =>
            {
                var device = DeviceOf(p, request.DeviceId);
                (device.Address, device.FirmwareVersion) = (request.DeviceAddress, request.FirmwareVersion);
            });

        public override Task<ClearClientsResponse> ClearClients(ClearClientsRequest request, ServerCallContext context) =>
            Do(context, u => { store.Find(request.PlantId, u).Clients.Clear(); return new ClearClientsResponse(); });

        // Buttons.
        public override Task<AddTalvetorButtonResponse> AddTalvetorButton(AddTalvetorButtonRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.Plant, u);
                var button = new YeslyDevice { Id = NewId(), PlantId = plant.Details.PlantId, Tag = request.Button?.Tag ?? "", Name = request.Button?.Name ?? "", Configuration = request.Button?.Configuration ?? "", LastSave = Now };
                plant.Details.YeslyDevices.Add(button);
                plant.Update.YeslyDevices.Add(button.Clone());
                if (request.MasterKey != null)
                {
                    var master = request.MasterKey.Clone();
                    (master.Id, master.DeviceId) = (string.IsNullOrEmpty(master.Id) ? NewId() : master.Id, button.Id);
                    plant.Update.Keys.Add(master);
                }

                LinkButton(plant, button.Id, request.TargetDevices, request.TargetScenarios);
                store.Changed(plant, request.ClientInfo);
                return new AddTalvetorButtonResponse { ButtonId = button.Id, PlantId = plant.Details.PlantId };
            });

        public override Task<ApplyTalvetorButtonConfigurationResponse> ApplyTalvetorButtonConfiguration(ApplyTalvetorButtonConfigurationRequest request, ServerCallContext context) =>
            Edit<ApplyTalvetorButtonConfigurationResponse>(context, request, request.PlantId, p =>
            {
                var button = DeviceOf(p, request.ButtonId);
                button.Address = request.ButtonAddress ?? button.Address;
                button.FirmwareVersion = request.FirmwareVersion ?? button.FirmwareVersion;

                // Commits the configuration and the master key written to the button.
                button.Configuration = p.Update.YeslyDevices.FirstOrDefault(d => d.Id == button.Id)?.Configuration ?? button.Configuration;
                p.Update.YeslyDevices.RemoveWhere(d => d.Id == button.Id);
                p.Details.Keys.AddRange(p.Update.Keys.Where(k => k.DeviceId == button.Id).ToList());
                p.Update.Keys.RemoveWhere(k => k.DeviceId == button.Id);
            });

        public override Task<UpdateTalvetorButtonResponse> UpdateTalvetorButton(UpdateTalvetorButtonRequest request, ServerCallContext context) =>
            Edit<UpdateTalvetorButtonResponse>(context, request, request.PlantId, p =>
            {
                var button = DeviceOf(p, request.ButtonId);
                if (!string.IsNullOrEmpty(request.Configuration))
                {
                    // Pending until applied to the button, as a device's.
                    var pending = button.Clone();
                    pending.Configuration = request.Configuration;
                    p.Update.YeslyDevices.RemoveWhere(d => d.Id == button.Id);
                    p.Update.YeslyDevices.Add(pending);
                }

                UpdateButton(p, button, request.Name, request.TargetsToAdd, request.TargetsToRemove, request.ScenariosToAdd, request.ScenariosToRemove);
            });

        private static void UpdateButton(Plant p, YeslyDevice button, string name, IEnumerable<TargetDevice> add, IEnumerable<TargetDevice> remove, IEnumerable<TargetScenario> addScenarios, IEnumerable<TargetScenario> removeScenarios)
        {
            button.Name = name ?? button.Name;
            foreach (var t in remove)
            {
                Unlink(p, k => k.DeviceButtonId == button.Id && k.ScenarioId == null && k.DeviceId == t.DeviceId && k.Index == t.Index);
            }

            foreach (var t in removeScenarios)
            {
                Unlink(p, k => k.DeviceButtonId == button.Id && k.VirtualButtonId == t.ScenarioId);
            }

            LinkButton(p, button.Id, add, addScenarios);
        }

        public override Task<DeleteTalvetorButtonResponse> DeleteTalvetorButton(DeleteTalvetorButtonRequest request, ServerCallContext context) =>
            Edit<DeleteTalvetorButtonResponse>(context, request, request.PlantId, p => Remove(p, DeviceOf(p, request.ButtonId).Id));

        public override Task<AddEnoceanButtonResponse> AddEnoceanButton(AddEnoceanButtonRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.Plant, u);
                var button = new YeslyDevice { Id = NewId(), PlantId = plant.Details.PlantId, Tag = request.Button?.Type ?? "", Name = request.Button?.Name ?? "", LastSave = Now };
                plant.Details.YeslyDevices.Add(button);
                LinkButton(plant, button.Id, request.TargetDevices, request.TargetScenarios);
                store.Changed(plant, request.ClientInfo);
                return new AddEnoceanButtonResponse { ButtonId = button.Id, PlantId = plant.Details.PlantId };
            });

        public override Task<ApplyEnoceanButtonConfigurationResponse> ApplyEnoceanButtonConfiguration(ApplyEnoceanButtonConfigurationRequest request, ServerCallContext context) =>
            Edit<ApplyEnoceanButtonConfigurationResponse>(context, request, request.PlantId, p => DeviceOf(p, request.ButtonId).Address = request.QrCode);

        public override Task<UpdateEnoceanButtonResponse> UpdateEnoceanButton(UpdateEnoceanButtonRequest request, ServerCallContext context) =>
            Edit<UpdateEnoceanButtonResponse>(context, request, request.PlantId, p =>
                UpdateButton(p, DeviceOf(p, request.ButtonId), request.Name, request.TargetsToAdd, request.TargetsToRemove, request.ScenariosToAdd, request.ScenariosToRemove));

        public override Task<DeleteEnoceanButtonResponse> DeleteEnoceanButton(DeleteEnoceanButtonRequest request, ServerCallContext context) =>
            Edit<DeleteEnoceanButtonResponse>(context, request, request.PlantId, p => Remove(p, DeviceOf(p, request.ButtonId).Id));

        // Virtual buttons and their scenarios.
        public override Task<AddScenarioResponse> AddScenario(AddScenarioRequest request, ServerCallContext context) =>
            Edit<AddScenarioResponse>(context, request, request.PlantId, p =>
            {
                var button = new VirtualButton { Id = NewId(), PlantId = p.Details.PlantId, Type = GarlaVia.KeyType.Scenario, Name = request.Name, Secret = request.Secret, LastSave = Now };
                p.Details.VirtualButtons.Add(button);
                AddRemote(p, new PlantRemote { Name1 = request.Name, Icon1 = request.Icon }, request.RoomId == null ? null : Room(p, request.RoomId, null), virtualButtonId: button.Id);
                AddTargets(p, button, request.Targets);
                foreach (var trigger in request.Triggers)
                {
                    LinkButton(p, trigger.TriggerButtonId, new TargetDevice[0], new[] { new TargetScenario { ScenarioId = button.Id, TriggerButton = trigger.ButtonIndex } });
                }
            });

        public override Task<UpdateScenarioResponse> UpdateScenario(UpdateScenarioRequest request, ServerCallContext context) =>
            Edit<UpdateScenarioResponse>(context, request, request.PlantId, p =>
            {
                var button = VirtualButtonOf(p, request.ScenarioId);
                button.Name = string.IsNullOrEmpty(request.Name) ? button.Name : request.Name;
                Unlink(p, k => k.VirtualButtonId == button.Id && (request.RemovedTargetIds.Contains(k.DeviceId) || request.RemovedTriggers.Any(t => t.TriggerButtonId == k.DeviceButtonId)));
                AddTargets(p, button, request.Targets);
                foreach (var trigger in request.Triggers)
                {
                    LinkButton(p, trigger.TriggerButtonId, new TargetDevice[0], new[] { new TargetScenario { ScenarioId = button.Id, TriggerButton = trigger.ButtonIndex } });
                }
            });

        public override Task<DeleteScenarioResponse> DeleteScenario(DeleteScenarioRequest request, ServerCallContext context) =>
            Edit<DeleteScenarioResponse>(context, request, request.PlantId, p => Remove(p, VirtualButtonOf(p, request.ScenarioId).Id));

        // Rooms and remotes.
        public override Task<RemoteResponse> UpdateRemote(UpdateRemoteRequest request, ServerCallContext context) =>
            Edit<RemoteResponse>(context, request, request.PlantId, p => AddRemote(p, request.Remote ?? throw new Failure(FailReason.MalformedRequest), request.RoomRemote?.RoomId));

        public override Task<MoveRemoteResponse> MoveRemote(MoveRemoteRequest request, ServerCallContext context) =>
            Edit(context, request, request.PlantId, p =>
            {
                var remote = p.Details.HomeSettings.Remotes.FirstOrDefault(r => r.Id == request.RemoteId) ?? throw new Failure(FailReason.EntityNotFound);
                var roomId = Room(p, request.Room?.RoomId, request.Room?.Name);
                AddRemote(p, remote, roomId);
                return new MoveRemoteResponse { RoomId = roomId };
            });

        public override Task<RemoveRemoteFromRoomResponse> RemoveRemoteFromRoom(RemoveRemoteFromRoomRequest request, ServerCallContext context) =>
            Edit<RemoveRemoteFromRoomResponse>(context, request, request.PlantId, p =>
                p.Details.HomeSettings.RoomRemotes.RemoveWhere(r => r.RemoteId == request.RemoteId && r.RoomId == request.RoomId));

        public override Task<RoomResponse> UpdateRoom(UpdateRoomRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                var room = request.Room ?? throw new Failure(FailReason.MalformedRequest);
                var roomId = Room(plant, room.Id, room.Name);
                var stored = plant.Details.HomeSettings.Rooms.First(r => r.Id == roomId);
                (stored.Name, stored.Icon, stored.Color) = (room.Name, room.Icon, room.Color);
                store.Changed(plant, request.ClientInfo);
                return new RoomResponse { Room = stored.Clone(), PlantVersions = plant.Versions };
            });

        // Gateways.
        public override Task<AddGatewayResponse> AddGateway(AddGatewayRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.Plant, u);
                var gateway = new Gateway { Id = NewId(), Name = request.Tag, IsConnected = false };
                plant.Details.Gateways.Add(gateway);
                ControlDevices(plant, gateway, request.Remote, request.ControlledDeviceIds);
                store.Changed(plant, request.ClientInfo);
                return new AddGatewayResponse { GatewayId = gateway.Id, PlantVersions = plant.Versions };
            });

        private static void ControlDevices(Plant p, Gateway gateway, PlantRemote remote, IEnumerable<string> deviceIds)
        {
            if (remote != null)
            {
                AddRemote(p, remote, null, gateway.Id);
            }

            foreach (var device in p.Details.YeslyDevices.Where(d => deviceIds.Contains(d.Id)))
            {
                device.GatewayId = gateway.Id;
            }
        }

        public override Task<GetGatewayConfigurationResponse> GetGatewayConfiguration(GetGatewayConfigurationRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                var gateway = GatewayOf(plant, request.GatewayId);
                using var key = RSA.Create(2048);
                using var certificate = new CertificateRequest($"CN={gateway.Id}", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                    .CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
                return new GetGatewayConfigurationResponse
                {
                    CACertificate = certificate.ExportCertificatePem(), GatewayCertificate = certificate.ExportCertificatePem(), GatewayCertificateId = certificate.Thumbprint,
                    GatewayKey = key.ExportPkcs8PrivateKeyPem(), ClientKeyIndex = plant.Details.Gateways.IndexOf(gateway) + 1,
                };
            });

        public override Task<AssociateGatewayResponse> AssociateGateway(AssociateGatewayRequest request, ServerCallContext context) =>
            Edit<AssociateGatewayResponse>(context, request, request.PlantId, p =>
            {
                var gateway = GatewayOf(p, request.GatewayId);
                (gateway.Address, gateway.FirmwareVersion, gateway.Secret, gateway.IsConnected) = (request.GatewayAddress, request.FirmwareVersion, request.Secret, true);
                store.Push(p, new PlantStatusResponse { StatusType = GatewayConnections, Plant = p.Versions, ConnectedGateways = { p.Details.Gateways.Where(g => g.IsConnected == true).Select(g => g.Id) } });
            });

        public override Task<UpdateGatewayResponse> UpdateGateway(UpdateGatewayRequest request, ServerCallContext context) =>
            Edit(context, request, request.PlantId, p =>
            {
                var gateway = GatewayOf(p, request.GatewayId);
                gateway.Name = string.IsNullOrEmpty(request.Name) ? gateway.Name : request.Name;
                ControlDevices(p, gateway, request.Remote, request.ControlledDeviceIds);
                return new UpdateGatewayResponse { PlantVersions = p.Versions };
            });

        public override Task<DeleteGatewayResponse> DeleteGateway(DeleteGatewayRequest request, ServerCallContext context) =>
            Edit(context, request, request.PlantId, p =>
            {
                Remove(p, GatewayOf(p, request.GatewayId).Id);
                return new DeleteGatewayResponse { PlantVersions = p.Versions };
            });

        // Shares.
        public override Task<GetPlantSharesResponse> GetPlantShares(GetPlantSharesRequest request, ServerCallContext context) =>
            Do(context, u => new GetPlantSharesResponse { Shares = { store.Find(request.PlantId, u).Shares.Select(s => s.Clone()) } });

        public override Task<SharePlantResponse> SharePlant(SharePlantRequest request, ServerCallContext context) =>
            Edit<SharePlantResponse>(context, request, request.PlantId, p => p.Shares.Add(new Share
            {
                Id = NewId(), PlantId = p.Details.PlantId, SenderEmail = ((User)context.UserState["user"]).Email, RecipientFullName = request.RecipientFullName,
                RecipientEmail = request.RecipientEmail, Language = request.Language, Role = request.Role, AccessPolicy = request.AccessPolicy,
                AccessFrom = request.AccessFrom, AccessTo = request.AccessTo, DeviceIds = { request.DeviceIds }, ScenarioIds = { request.ScenarioIds },
                BlissIds = { request.BlissIds }, CreatedAt = Now, UpdatedAt = Now, Status = "SENT",
            }));

        public override Task<ShareRenewResponse> ShareRenew(ShareRenewRequest request, ServerCallContext context) =>
            Edit<ShareRenewResponse>(context, request, request.PlantId, p =>
                (p.Shares.FirstOrDefault(s => s.Id == request.ShareId) ?? throw new Failure(FailReason.EntityNotFound)).UpdatedAt = Now);

        public override Task<DeleteUserResponse> DeleteUser(DeleteUserRequest request, ServerCallContext context) =>
            Edit<DeleteUserResponse>(context, request, request.PlantId, p =>
            {
                if (p.Shares.RemoveAll(s => s.Id == request.ShareId) == 0)
                {
                    throw new Failure(FailReason.EntityNotFound);
                }
            });

        // The plant itself.
        public override Task<RenamePlantResponse> RenamePlant(RenamePlantRequest request, ServerCallContext context) =>
            Edit<RenamePlantResponse>(context, request, request.PlantId, p => p.Details.Name = request.PlantName);

        public override Task<SetPlantTimezoneResponse> SetPlantTimezone(SetPlantTimezoneRequest request, ServerCallContext context) =>
            Edit<SetPlantTimezoneResponse>(context, request, request.PlantId, p => p.Details.Timezone = request.Timezone);

        public override Task<SetPlantAddressResponse> SetPlantAddress(SetPlantAddressRequest request, ServerCallContext context) =>
            Edit<SetPlantAddressResponse>(context, request, request.PlantId, p =>
            {
                var d = p.Details;
                (d.Address1, d.Address2, d.Zip, d.City, d.Country, d.Lat, d.Lng) = (request.Address1, request.Address2, request.Zip, request.City, request.Country, request.Lat, request.Lng);
                d.Timezone = string.IsNullOrEmpty(request.Timezone) ? d.Timezone : request.Timezone;
            });

        public override Task<SetPlantAutoawayResponse> SetPlantAutoaway(SetPlantAutoawayRequest request, ServerCallContext context) =>
            Edit<SetPlantAutoawayResponse>(context, request, request.PlantId, p => (p.Details.AutoawayEnabled, p.Details.AutoawayRange) = (request.AutoawayEnabled, request.AutoawayRange));

        public override Task<DeletePlantResponse> DeletePlant(DeletePlantRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                var plant = store.Find(request.PlantId, u);
                if (plant.OwnerId == u.Id)
                {
                    store.Plants.Remove(plant.Details.PlantId);
                    store.Push(plant, new PlantStatusResponse { ResponseType = NotificationResponseType.ForceReload }, request.ClientInfo?.ClientId);
                }
                else
                {
                    plant.Shares.RemoveAll(s => s.RecipientEmail == u.Email);
                }

                return new DeletePlantResponse();
            });

        // Firmware: the latest version of a tag is one above the first version asked about; the image is served by the stand-in itself.
        public override Task<GetFirmwareInfoResponse> GetFirmwareInfo(GetFirmwareInfoRequest request, ServerCallContext context) =>
            Do(context, u =>
            {
                store.Find(request.PlantId, u);
                if (!store.LatestFirmware.TryGetValue(request.DeviceTag, out var latest))
                {
                    store.LatestFirmware[request.DeviceTag] = latest = request.CurrentVersion + 1;
                }

                var name = $"{request.DeviceTag}-{latest}";
                return new GetFirmwareInfoResponse { LatestFirmwareName = name, LatestFirmwareVersion = latest, DownloadUrl = $"{store.Authority}/stand-in/firmware/{Uri.EscapeDataString(name)}.bin" };
            });

        public override Task<UpdateDeviceFirmwareVersionResponse> UpdateDeviceFirmwareVersion(UpdateDeviceFirmwareVersionRequest request, ServerCallContext context) =>
            Edit<UpdateDeviceFirmwareVersionResponse>(context, request, request.PlantId, p =>
            {
                var gateway = p.Details.Gateways.FirstOrDefault(g => g.Id == request.DeviceId);
                if (gateway != null)
                {
                    gateway.FirmwareVersion = request.FirmwareVersion;
                }
                else
                {
                    DeviceOf(p, request.DeviceId).FirmwareVersion = request.FirmwareVersion;
                }
            });

        public override Task<UpdateGatewayFirmwareResponse> UpdateGatewayFirmware(UpdateGatewayFirmwareRequest request, ServerCallContext context) =>
            Do(context, u => { GatewayOf(store.Find(request.PlantId, u), request.GatewayId); return new UpdateGatewayFirmwareResponse(); });
    }
}
