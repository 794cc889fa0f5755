/*
 * Builds the protobuf file descriptor for the gateway messages. These are ten request and response
 * types for adding a gateway, getting its configuration, associating, updating and deleting it. A
 * static constructor runs once and decodes the embedded Base64 bytes. It links them to the
 * wrappers and common-model descriptors they import, then ties each message to its CLR type,
 * parser and property names. Descriptor exposes the finished result. Protobuf pairs each entry in
 * the type list with a message in the encoded bytes by position, so the two orders must stay the
 * same.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using GarlaVia;
namespace PelraRio.Grpc.Common.Model.V1 {

  /// <summary>
  /// Holder for reflection information generated from gateway_configuration_messages.proto
  /// </summary>
  public static partial class GatewayConfigurationMessagesReflection {

    #region Descriptor
    /// <summary>File descriptor for gateway_configuration_messages.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading Descriptor makes the static constructor run first, so the value is already built.
      // If that constructor threw, every access raises TypeInitializationException instead of
      // returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Holds the single descriptor instance shared by every caller; the static constructor below
    /// assigns it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Runs once, before the class is first used. It reads the dependency descriptors inside, which
    /// forces their own static constructors to run first. That way the wrapper and common
    /// definitions exist before this file's descriptor refers to them.
    /// </summary>
    static GatewayConfigurationMessagesReflection() {
      // The Base64 text is split into pieces that string.Concat joins in order. A malformed or
      // reordered piece makes FromBase64String throw FormatException, or yields bytes the
      // descriptor parser rejects. Either failure surfaces the first time the class is used.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Citwcm90b3MvZ2F0ZXdheS1jb25maWd1cmF0aW9uLW1lc3NhZ2VzLnByb3Rv",
            "EiBmaW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2RlbC52MRoeZ29vZ2xlL3By",
            "b3RvYnVmL3dyYXBwZXJzLnByb3RvGhNwcm90b3MvY29tbW9uLnByb3RvItsC",
            "ChFBZGRHYXRld2F5UmVxdWVzdBJBCgtjbGllbnRfaW5mbxgBIAEoCzIsLmZp",
            "bmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLkNsaWVudEluZm8SRwoO",
            "cGxhbnRfdmVyc2lvbnMYAiABKAsyLy5maW5kZXJfaG9tZS5ncnBjLmNvbW1v",
            "bi5tb2RlbC52MS5QbGFudFZlcnNpb25zEj4KBXBsYW50GAMgASgLMi8uZmlu",
            "ZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9kZWwudjEuUGxhbnRTZWxlY3RvchIL",
            "CgN0YWcYBCABKAkSPQoGcmVtb3RlGAUgASgLMi0uZmluZGVyX2hvbWUuZ3Jw",
            "Yy5jb21tb24ubW9kZWwudjEuUGxhbnRSZW1vdGUSHQoVY29udHJvbGxlZF9k",
            "ZXZpY2VfaWRzGAYgAygJEg8KB2lzX3RlY2gYByABKAgi/QEKEkFkZEdhdGV3",
            "YXlSZXNwb25zZRJHCg5yZXF1ZXN0X3Jlc3VsdBgBIAEoDjIvLmZpbmRlcl9o",
            "b21lLmdycGMuY29tbW9uLm1vZGVsLnYxLlJlcXVlc3RSZXN1bHQSQQoLZmFp",
            "bF9yZWFzb24YAiABKA4yLC5maW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2Rl",
            "bC52MS5GYWlsUmVhc29uEhIKCmdhdGV3YXlfaWQYAyABKAkSRwoOcGxhbnRf",
            "dmVyc2lvbnMYBCABKAsyLy5maW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2Rl",
            "bC52MS5QbGFudFZlcnNpb25zIusBCh5HZXRHYXRld2F5Q29uZmlndXJhdGlv",
            "blJlcXVlc3QSQQoLY2xpZW50X2luZm8YASABKAsyLC5maW5kZXJfaG9tZS5n",
            "cnBjLmNvbW1vbi5tb2RlbC52MS5DbGllbnRJbmZvEkcKDnBsYW50X3ZlcnNp",
            "b25zGAIgASgLMi8uZmluZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9kZWwudjEu",
            "UGxhbnRWZXJzaW9ucxIQCghwbGFudF9pZBgDIAEoCRISCgpnYXRld2F5X2lk",
            "GAQgASgJEhcKD2dhdGV3YXlfYWRkcmVzcxgFIAEoCSLPAgofR2V0R2F0ZXdh",
            "eUNvbmZpZ3VyYXRpb25SZXNwb25zZRJHCg5yZXF1ZXN0X3Jlc3VsdBgBIAEo",
            "DjIvLmZpbmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLlJlcXVlc3RS",
            "ZXN1bHQSQQoLZmFpbF9yZWFzb24YAiABKA4yLC5maW5kZXJfaG9tZS5ncnBj",
            "LmNvbW1vbi5tb2RlbC52MS5GYWlsUmVhc29uEhcKD2NfYV9jZXJ0aWZpY2F0",
            "ZRgDIAEoCRIbChNnYXRld2F5X2NlcnRpZmljYXRlGAQgASgJEh4KFmdhdGV3",
            "YXlfY2VydGlmaWNhdGVfaWQYBSABKAkSEwoLZ2F0ZXdheV9rZXkYBiABKAkS",
            "NQoQY2xpZW50X2tleV9pbmRleBgHIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5J",
            "bnQzMlZhbHVlIqIDChdBc3NvY2lhdGVHYXRld2F5UmVxdWVzdBJBCgtjbGll",
            "bnRfaW5mbxgBIAEoCzIsLmZpbmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVs",
            "LnYxLkNsaWVudEluZm8SRwoOcGxhbnRfdmVyc2lvbnMYAiABKAsyLy5maW5k",
            "ZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2RlbC52MS5QbGFudFZlcnNpb25zEhAK",
            "CHBsYW50X2lkGAMgASgJEhIKCmdhdGV3YXlfaWQYBCABKAkSFwoPZ2F0ZXdh",
            "eV9hZGRyZXNzGAUgASgJEhcKD2NfYV9jZXJ0aWZpY2F0ZRgGIAEoCRIbChNn",
            "YXRld2F5X2NlcnRpZmljYXRlGAcgASgJEh4KFmdhdGV3YXlfY2VydGlmaWNh",
            "dGVfaWQYCCABKAkSEwoLZ2F0ZXdheV9rZXkYCSABKAkSGAoQY2xpZW50X2tl",
            "eV9pbmRleBgKIAEoBRINCgVmbGFncxgLIAEoBRIYChBmaXJtd2FyZV92ZXJz",
            "aW9uGAwgASgFEg4KBnNlY3JldBgNIAEoCSKmAQoYQXNzb2NpYXRlR2F0ZXdh",
            "eVJlc3BvbnNlEkcKDnJlcXVlc3RfcmVzdWx0GAEgASgOMi8uZmluZGVyX2hv",
            "bWUuZ3JwYy5jb21tb24ubW9kZWwudjEuUmVxdWVzdFJlc3VsdBJBCgtmYWls",
            "X3JlYXNvbhgCIAEoDjIsLmZpbmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVs",
            "LnYxLkZhaWxSZWFzb24itAIKFFVwZGF0ZUdhdGV3YXlSZXF1ZXN0EkEKC2Ns",
            "aWVudF9pbmZvGAEgASgLMiwuZmluZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9k",
            "ZWwudjEuQ2xpZW50SW5mbxJHCg5wbGFudF92ZXJzaW9ucxgCIAEoCzIvLmZp",
            "bmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLlBsYW50VmVyc2lvbnMS",
            "EAoIcGxhbnRfaWQYAyABKAkSEgoKZ2F0ZXdheV9pZBgEIAEoCRIMCgRuYW1l",
            "GAUgASgJEj0KBnJlbW90ZRgGIAEoCzItLmZpbmRlcl9ob21lLmdycGMuY29t",
            "bW9uLm1vZGVsLnYxLlBsYW50UmVtb3RlEh0KFWNvbnRyb2xsZWRfZGV2aWNl",
            "X2lkcxgHIAMoCSLsAQoVVXBkYXRlR2F0ZXdheVJlc3BvbnNlEkcKDnJlcXVl",
            "c3RfcmVzdWx0GAEgASgOMi8uZmluZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9k",
            "ZWwudjEuUmVxdWVzdFJlc3VsdBJBCgtmYWlsX3JlYXNvbhgCIAEoDjIsLmZp",
            "bmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLkZhaWxSZWFzb24SRwoO",
            "cGxhbnRfdmVyc2lvbnMYAyABKAsyLy5maW5kZXJfaG9tZS5ncnBjLmNvbW1v",
            "bi5tb2RlbC52MS5QbGFudFZlcnNpb25zIsgBChREZWxldGVHYXRld2F5UmVx",
            "dWVzdBJBCgtjbGllbnRfaW5mbxgBIAEoCzIsLmZpbmRlcl9ob21lLmdycGMu",
            "Y29tbW9uLm1vZGVsLnYxLkNsaWVudEluZm8SRwoOcGxhbnRfdmVyc2lvbnMY",
            "AiABKAsyLy5maW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2RlbC52MS5QbGFu",
            "dFZlcnNpb25zEhAKCHBsYW50X2lkGAMgASgJEhIKCmdhdGV3YXlfaWQYBCAB",
            "KAki7AEKFURlbGV0ZUdhdGV3YXlSZXNwb25zZRJHCg5yZXF1ZXN0X3Jlc3Vs",
            "dBgBIAEoDjIvLmZpbmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLlJl",
            "cXVlc3RSZXN1bHQSQQoLZmFpbF9yZWFzb24YAiABKA4yLC5maW5kZXJfaG9t",
            "ZS5ncnBjLmNvbW1vbi5tb2RlbC52MS5GYWlsUmVhc29uEkcKDnBsYW50X3Zl",
            "cnNpb25zGAMgASgLMi8uZmluZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9kZWwu",
            "djEuUGxhbnRWZXJzaW9uc0IgqgIdUGVscmFSaW8uR3JwYy5Db21tb24uTW9k",
            "ZWwuVjFiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes and resolves their imports against the dependency
      // array, which must hold every file the bytes import. The outer type info passes null for
      // top-level enums and extensions. Its list has one entry per message, matched by position.
      // In each entry the string array names the C# properties in field order, one-to-one: the
      // seven names of AddGatewayRequest match its seven fields. The trailing nulls mean the
      // message has no oneofs, nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::PelraRio.Grpc.Common.Model.V1.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest), global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest.Parser, new[]{ "ClientInfo", "PlantVersions", "Plant", "Tag", "Remote", "ControlledDeviceIds", "IsTech" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.AddGatewayResponse), global::PelraRio.Grpc.Common.Model.V1.AddGatewayResponse.Parser, new[]{ "RequestResult", "FailReason", "GatewayId", "PlantVersions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationRequest), global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationRequest.Parser, new[]{ "ClientInfo", "PlantVersions", "PlantId", "GatewayId", "GatewayAddress" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationResponse), global::PelraRio.Grpc.Common.Model.V1.GetGatewayConfigurationResponse.Parser, new[]{ "RequestResult", "FailReason", "CACertificate", "GatewayCertificate", "GatewayCertificateId", "GatewayKey", "ClientKeyIndex" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayRequest), global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayRequest.Parser, new[]{ "ClientInfo", "PlantVersions", "PlantId", "GatewayId", "GatewayAddress", "CACertificate", "GatewayCertificate", "GatewayCertificateId", "GatewayKey", "ClientKeyIndex", "Flags", "FirmwareVersion", "Secret" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayResponse), global::PelraRio.Grpc.Common.Model.V1.AssociateGatewayResponse.Parser, new[]{ "RequestResult", "FailReason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayRequest), global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayRequest.Parser, new[]{ "ClientInfo", "PlantVersions", "PlantId", "GatewayId", "Name", "Remote", "ControlledDeviceIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayResponse), global::PelraRio.Grpc.Common.Model.V1.UpdateGatewayResponse.Parser, new[]{ "RequestResult", "FailReason", "PlantVersions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayRequest), global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayRequest.Parser, new[]{ "ClientInfo", "PlantVersions", "PlantId", "GatewayId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayResponse), global::PelraRio.Grpc.Common.Model.V1.DeleteGatewayResponse.Parser, new[]{ "RequestResult", "FailReason", "PlantVersions" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
