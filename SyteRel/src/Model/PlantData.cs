/*
 * Bundles one Plant with its related entity collections and a matching set of update collections,
 * held as public fields with no behaviour.
 */
using System;
using System.Collections.Generic;
using PelraRio.Grpc.Common.Model.V1;

namespace SyteRel.Model
{
    public class PlantData
    {
        /// <summary>
        /// Has no initializer, so it stays null until assigned, unlike every collection field
        /// below.
        /// </summary>
        public Plant Plant;
        /// <summary>
        /// Each collection starts as an empty array, so callers can enumerate it without a null
        /// check unless a field is later set to null.
        /// </summary>
        public IEnumerable<Device> Devices = Array.Empty<Device>();
        public IEnumerable<PelraRio.Grpc.Common.Model.V1.DeviceButton> DeviceButtons = Array.Empty<PelraRio.Grpc.Common.Model.V1.DeviceButton>();
        public IEnumerable<BlissDevice> BlissDevices = Array.Empty<BlissDevice>();
        public IEnumerable<VirtualButton> VirtualButtons = Array.Empty<VirtualButton>();
        public IEnumerable<Scenario> Scenarios = Array.Empty<Scenario>();
        public IEnumerable<Room> Rooms = Array.Empty<Room>();
        public IEnumerable<Remote> Remotes = Array.Empty<Remote>();
        public IEnumerable<RoomRemote> RoomRemotes = Array.Empty<RoomRemote>();
        public IEnumerable<Key> Keys = Array.Empty<Key>();
        /// <summary>
        /// Holds plain identifier strings rather than model objects.
        /// </summary>
        public IEnumerable<string> ConnectedGateways = Array.Empty<string>();
        /// <summary>
        /// From here on the fields hold the Update-suffixed types, kept apart from the matching
        /// collections above.
        /// </summary>
        public IEnumerable<DeviceUpdate> DevicesUpdates = Array.Empty<DeviceUpdate>();
        public IEnumerable<BlissDeviceUpdate> BlissDevicesUpdates = Array.Empty<BlissDeviceUpdate>();
        public IEnumerable<ScenarioUpdate> ScenariosUpdates = Array.Empty<ScenarioUpdate>();
        public IEnumerable<RemoteUpdate> RemotesUpdates = Array.Empty<RemoteUpdate>();
        public IEnumerable<RoomRemoteUpdate> RoomRemotesUpdates = Array.Empty<RoomRemoteUpdate>();
        public IEnumerable<KeyUpdate> KeysUpdates = Array.Empty<KeyUpdate>();
    }
}
