/*
 * Converts a gRPC plant details message, plus an optional second message carrying pending changes,
 * into a PlantData of local model rows. Most collections are mapped by name with Mapster's Adapt.
 * Gateways are built by hand as Device rows tagged "GATEWAY" and appended after the regular
 * devices. Every collection is a lazy LINQ query, so no element is converted until PlantData is
 * enumerated. Each enumeration runs the conversion again and yields new objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Mapster;

namespace SyteRel.Model
{
    public static class PlantDataConverters
    {
        /// <summary>
        /// plant must be non-null and is read for the base data. plantUpdate may be null, in which
        /// case every update property and PlantUpdateVersion are left as the new PlantData had
        /// them.
        /// </summary>
        public static PlantData ToPlantData(this PelraRio.Grpc.Common.Model.V1.PlantDetails plant, PelraRio.Grpc.Common.Model.V1.PlantDetails plantUpdate)
        {
            PlantData plantData = new SyteRel.Model.PlantData();

            // Convert Plant

            plantData.Plant = plant.Adapt<SyteRel.Model.Plant>();
            // Set by hand because the source names (Autoaway) differ from the target names
            // (Autoway), so Mapster's name matching does not fill these two properties.
            plantData.Plant.AutowayEnabled = plant.AutoawayEnabled;
            // The range is cast to the nullable int that the Plant row stores.
            plantData.Plant.AutowayRange = (int?)plant.AutoawayRange;

            // Convert YeslyDevices

            plantData.Devices = plant.YeslyDevices.Select((PelraRio.Grpc.Common.Model.V1.YeslyDevice device) =>
            {
                return device.Adapt<SyteRel.Model.Device>();
            });

            // Convert VirtualButtons

            plantData.VirtualButtons = plant.VirtualButtons.Select((PelraRio.Grpc.Common.Model.V1.VirtualButton button) =>
            {
                return button.Adapt<SyteRel.Model.VirtualButton>();
            });

            // Convert Scenarios

            plantData.Scenarios = plant.Scenarios.Select((PelraRio.Grpc.Common.Model.V1.Scenario scenario) =>
            {
                return scenario.Adapt<SyteRel.Model.Scenario>();
            });

            // Convert Keys

            plantData.Keys = plant.Keys.Select((PelraRio.Grpc.Common.Model.V1.Key key) =>
            {
                return key.Adapt<SyteRel.Model.Key>();
            });

            // Convert BlissDevices

            plantData.BlissDevices = plant.BlissDevices.Select((PelraRio.Grpc.Common.Model.V1.BlissDevice grpcBliss) =>
            {
                SyteRel.Model.BlissDevice bliss = grpcBliss.Adapt<SyteRel.Model.BlissDevice>();
                // The lambda captures plantData, so PlantId is read when the sequence is
                // enumerated, not now. If plantData.Plant is replaced before then, the new plant's
                // id is used.
                bliss.PlantId = plantData.Plant.PlantId;
                return bliss;
            });

            // Convert Gateways

            IEnumerable<SyteRel.Model.Device> gateways = plant.Gateways.Select((PelraRio.Grpc.Common.Model.V1.Gateway g) =>
            {
                // A gateway has no adapted model, so a Device is assembled field by field. Secret,
                // the sub-GHz flag and the name go into Configuration as JSON, and passing null
                // options means the serializer's default options. Missing IsSubghz becomes false
                // and missing FirmwareVersion becomes 0 through GetValueOrDefault. LastSave is the
                // text of default(DateTime) in the current culture, not the current time.
                return new SyteRel.Model.Device
                    {
                        Id = g.Id,
                        Tag = "GATEWAY",
                        PlantId = plant.PlantId,
                        Configuration = JsonSerializer.Serialize(new GatewayConfiguration
                        {
                            Secret = g.Secret,
                            IsSubghz = g.IsSubghz.GetValueOrDefault(),
                            Name = g.Name,
                        }, (JsonSerializerOptions)null),
                        Address = g.Address,
                        FirmwareVersion = g.FirmwareVersion.GetValueOrDefault(),
                        Data = null,
                        Name = g.Name,
                        LastSave = new DateTime().ToString(),
                    };
            });

            // Concat keeps the adapted devices first and the gateways after them, still without
            // evaluating either.
            plantData.Devices = plantData.Devices.Concat(gateways);

            // Convert Connected Gateways

            plantData.ConnectedGateways = plant.Gateways.Where(x => x.IsConnected.GetValueOrDefault()).Select(x => x.Id);

            // Convert HomeSettings

            if (plant.HomeSettings != null)
            {
                // Rooms, remotes and room-remote links are only set when HomeSettings is present.
                // Without it they keep whatever PlantData was constructed with.
                plantData.Rooms = plant.HomeSettings.Rooms.Select((PelraRio.Grpc.Common.Model.V1.PlantRoom room) =>
                {
                    return room.Adapt<SyteRel.Model.Room>();
                });

                plantData.Remotes = plant.HomeSettings.Remotes.Select((PelraRio.Grpc.Common.Model.V1.PlantRemote remote) =>
                {
                    return remote.Adapt<SyteRel.Model.Remote>();
                });

                plantData.RoomRemotes = plant.HomeSettings.RoomRemotes.Select((PelraRio.Grpc.Common.Model.V1.PlantRoomRemote roomRemote) =>
                {
                    return roomRemote.Adapt<SyteRel.Model.RoomRemote>();
                });
            }


            // -------------------------------------------------------------------------------------------
            // Plant Update

            if (plantUpdate != null)
            {
                // Plant Update Version is used to determine whether the client has new HomeSettings

                plantData.Plant.PlantUpdateVersion = plantUpdate.Version;

                // Convert plantUpdate.YeslyDevices

                plantData.DevicesUpdates = plantUpdate.YeslyDevices.Select((PelraRio.Grpc.Common.Model.V1.YeslyDevice device) =>
                {
                    return device.Adapt<SyteRel.Model.DeviceUpdate>();
                });

                // Convert plantUpdate.Gateways

                IEnumerable<SyteRel.Model.DeviceUpdate> gatewaysUpdates = plantUpdate.Gateways.Select((PelraRio.Grpc.Common.Model.V1.Gateway g) =>
                {
                    // Same gateway shape as the base devices, except the update row carries no
                    // FirmwareVersion or Data.
                    return new SyteRel.Model.DeviceUpdate
                    {
                        Id = g.Id,
                        Tag = "GATEWAY",
                        PlantId = plant.PlantId,
                        Configuration = JsonSerializer.Serialize(new GatewayConfiguration
                        {
                            Secret = g.Secret,
                            IsSubghz = g.IsSubghz.GetValueOrDefault(),
                            Name = g.Name,
                        }, (JsonSerializerOptions)null),
                        Address = g.Address,
                        Name = g.Name,
                        LastSave = new DateTime().ToString(),
                    };
                });

                // Device updates list the adapted devices first, followed by the gateway updates.
                plantData.DevicesUpdates = plantData.DevicesUpdates.Concat(gatewaysUpdates);

                // Convert plantUpdate.BlissDevices

                plantData.BlissDevicesUpdates = plantUpdate.BlissDevices.Select((PelraRio.Grpc.Common.Model.V1.BlissDevice grpcBliss) =>
                {
                    SyteRel.Model.BlissDeviceUpdate bliss = grpcBliss.Adapt<SyteRel.Model.BlissDeviceUpdate>();
                    // As with the base Bliss devices, the id comes from plantData.Plant when
                    // enumerated, not from the update message.
                    bliss.PlantId = plantData.Plant.PlantId;
                    return bliss;
                });

                // Convert plantUpdate.Scenarios

                plantData.ScenariosUpdates = plantUpdate.Scenarios.Select((PelraRio.Grpc.Common.Model.V1.Scenario scenario) =>
                {
                    return scenario.Adapt<SyteRel.Model.ScenarioUpdate>();
                });

                // Convert plantUpdate.HomeSettings

                if (plantUpdate.HomeSettings != null)
                {
                    // Only remotes and room-remote links have update rows here; rooms from the
                    // update's HomeSettings are not converted.
                    plantData.RemotesUpdates = plantUpdate.HomeSettings.Remotes.Select((PelraRio.Grpc.Common.Model.V1.PlantRemote remote) =>
                    {
                        return remote.Adapt<SyteRel.Model.RemoteUpdate>();
                    });

                    plantData.RoomRemotesUpdates = plantUpdate.HomeSettings.RoomRemotes.Select((PelraRio.Grpc.Common.Model.V1.PlantRoomRemote roomRemote) =>
                    {
                        return roomRemote.Adapt<SyteRel.Model.RoomRemoteUpdate>();
                    });
                }

                // Convert Keys

                plantData.KeysUpdates = plantUpdate.Keys.Select((PelraRio.Grpc.Common.Model.V1.Key key) =>
                {
                    SyteRel.Model.KeyUpdate keyUpdate = key.Adapt<SyteRel.Model.KeyUpdate>();
                    // Keys from the update's Keys list are marked "ADD" so that one KeysUpdates
                    // sequence can carry both additions and removals.
                    keyUpdate.Action = "ADD";
                    return keyUpdate;
                });

                // Convert Keys to delete

                plantData.KeysUpdates = plantData.KeysUpdates.Concat(plantUpdate.KeysToDelete.Select((PelraRio.Grpc.Common.Model.V1.Key key) =>
                {
                    SyteRel.Model.KeyUpdate keyUpdate = key.Adapt<SyteRel.Model.KeyUpdate>();
                    // Keys from KeysToDelete go through the same mapping and are marked "REMOVE".
                    // They are appended after the additions, so for the same key the "REMOVE"
                    // entry comes later in the sequence.
                    keyUpdate.Action = "REMOVE";
                    return keyUpdate;
                }));
            }

            // The returned object still holds deferred queries over plant and plantUpdate. Changes
            // made to those messages before enumeration show up in the output, and objects edited
            // during one enumeration are not the ones produced by the next.
            return plantData;
        }
    }
}
