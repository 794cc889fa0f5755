/*
 * Holds a list of byte buffers with a millisecond interval that defaults to 600; Buffers stays
 * null until assigned.
 */
using System.Text.Json;
using GarlaVia;
using GarlaVia.Mobile;
using GarlaVia.Services;
using PelraRio.Grpc.Common.Model.V1;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;

namespace SyteRel;

public class BluetoothAdvSet
{
    public int AdvMs { get; set; } = 600;
    public byte[][] Buffers { get; set; }
}
