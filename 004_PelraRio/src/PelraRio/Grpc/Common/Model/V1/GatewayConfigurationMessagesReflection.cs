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
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;
    static GatewayConfigurationMessagesReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNnYXRld2F5X2NvbmZpZ3VyYXRpb25fbWVzc2FnZXMucHJvdG8SFmZpbmRl",
            "cmhvbWUuZ3JwYy5tb2RlbC52MRobcGxhbnRfY29uZmlndXJhdGlvbi5wcm90",
            "byLzAgoQQWRkR2F0ZXdheVJlcXVlc3QSMQoLY2xpZW50X2luZm8YASABKAsy",
            "HC5maW5kZXJob21lLmdycGMubW9kZWwudjEuU0EwCg9wbGFudF92ZXJzaW9u",
            "cxgCIAEoCzIaLmZpbmRlcmhvbWUuZ3JwYy5tb2RlbC52MS5QQRI+CgVwbGFu",
            "dBgDIAEoCzIzLmZpbmRlcmhvbWUuZ3JwYy5tb2RlbC52MS5QbGFudFNlbGVj",
            "dG9yQ29udHJhY3RBUABSBXBsYW50EhsKA3RhZxgEIAEoCUIJQgnqgd4smAEo",
            "ARI0CgZyZW1vdGUYBSABKAsyGS5maW5kZXJob21lLmdycGMubW9kZWwudjEu",
            "UGxhbnRSZW1vdGUSFgoOY29udHJvbGxlZF9pZHMYBiADKAkSFgoHaXNfdGVj",
            "aBgHIAEoCEICEABiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::PelraRio.Grpc.Common.Model.V1.PlantConfigurationReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest), global::PelraRio.Grpc.Common.Model.V1.AddGatewayRequest.Parser, new[]{ "ClientInfo", "PlantVersions", "Plant", "Tag", "Remote", "ControlledDeviceIds", "IsTech" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
