#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PelraRio.Grpc.Common.Model.V1 {

  /// <summary>Holder for reflection information generated from protos/customization-messages.proto</summary>
  public static partial class CustomizationMessagesReflection {
    #region Descriptor
    /// <summary>File descriptor for protos/customization-messages.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // No lock or lazy check is needed here because the runtime runs the type initializer once,
      // thread-safely, before this getter first executes.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, in the static constructor. If that constructor throws, every later use of
    /// this class fails with a TypeInitializationException instead of returning null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The dependency array below reads three other Descriptor properties, which runs their static
    /// constructors first. Those descriptors are therefore complete before this one is built.
    /// </summary>
    static CustomizationMessagesReflection() {
      // The Base64 text is split into literals that string.Concat joins back into one string, so
      // the pieces must stay in their exact order. If the text is malformed, FromBase64String
      // throws a FormatException and type initialization fails.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNwcm90b3MvY3VzdG9taXphdGlvbi1tZXNzYWdlcy5wcm90bxIgZmluZGVy",
            "X2hvbWUuZ3JwYy5jb21tb24ubW9kZWwudjEaHmdvb2dsZS9wcm90b2J1Zi93",
            "cmFwcGVycy5wcm90bxoTcHJvdG9zL2NvbW1vbi5wcm90bxojcHJvdG9zL3Bs",
            "YW50LWRldGFpbHMtbWVzc2FnZXMucHJvdG8iggIKEU1vdmVSZW1vdGVSZXF1",
            "ZXN0EkEKC2NsaWVudF9pbmZvGAEgASgLMiwuZmluZGVyX2hvbWUuZ3JwYy5j",
            "b21tb24ubW9kZWwudjEuQ2xpZW50SW5mbxIQCghwbGFudF9pZBgCIAEoCRJH",
            "Cg5wbGFudF92ZXJzaW9ucxgDIAEoCzIvLmZpbmRlcl9ob21lLmdycGMuY29t",
            "bW9uLm1vZGVsLnYxLlBsYW50VmVyc2lvbnMSEQoJcmVtb3RlX2lkGAQgASgJ",
            "EjwKBHJvb20YBSABKAsyLi5maW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2Rl",
            "bC52MS5Sb29tU2VsZWN0b3IizwEKEk1vdmVSZW1vdGVSZXNwb25zZRJHCg5y",
            "ZXF1ZXN0X3Jlc3VsdBgBIAEoDjIvLmZpbmRlcl9ob21lLmdycGMuY29tbW9u",
            "Lm1vZGVsLnYxLlJlcXVlc3RSZXN1bHQSQQoLZmFpbF9yZWFzb24YAiABKA4y",
            "LC5maW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2RlbC52MS5GYWlsUmVhc29u",
            "Ei0KB3Jvb21faWQYAyABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFs",
            "dWUi3wEKG1JlbW92ZVJlbW90ZUZyb21Sb29tUmVxdWVzdBJBCgtjbGllbnRf",
            "aW5mbxgBIAEoCzIsLmZpbmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYx",
            "LkNsaWVudEluZm8SEAoIcGxhbnRfaWQYAiABKAkSRwoOcGxhbnRfdmVyc2lv",
            "bnMYAyABKAsyLy5maW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2RlbC52MS5Q",
            "bGFudFZlcnNpb25zEhEKCXJlbW90ZV9pZBgEIAEoCRIPCgdyb29tX2lkGAUg",
            "ASgJIqoBChxSZW1vdmVSZW1vdGVGcm9tUm9vbVJlc3BvbnNlEkcKDnJlcXVl",
            "c3RfcmVzdWx0GAEgASgOMi8uZmluZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9k",
            "ZWwudjEuUmVxdWVzdFJlc3VsdBJBCgtmYWlsX3JlYXNvbhgCIAEoDjIsLmZp",
            "bmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLkZhaWxSZWFzb24i7AEK",
            "EVVwZGF0ZVJvb21SZXF1ZXN0EkEKC2NsaWVudF9pbmZvGAEgASgLMiwuZmlu",
            "ZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9kZWwudjEuQ2xpZW50SW5mbxIQCghw",
            "bGFudF9pZBgCIAEoCRJHCg5wbGFudF92ZXJzaW9ucxgDIAEoCzIvLmZpbmRl",
            "cl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLlBsYW50VmVyc2lvbnMSOQoE",
            "cm9vbRgEIAEoCzIrLmZpbmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYx",
            "LlBsYW50Um9vbSKeAgoMUm9vbVJlc3BvbnNlEkcKDnJlcXVlc3RfcmVzdWx0",
            "GAEgASgOMi8uZmluZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9kZWwudjEuUmVx",
            "dWVzdFJlc3VsdBJBCgtmYWlsX3JlYXNvbhgCIAEoDjIsLmZpbmRlcl9ob21l",
            "LmdycGMuY29tbW9uLm1vZGVsLnYxLkZhaWxSZWFzb24SOQoEcm9vbRgDIAEo",
            "CzIrLmZpbmRlcl9ob21lLmdycGMuY29tbW9uLm1vZGVsLnYxLlBsYW50Um9v",
            "bRJHCg5wbGFudF92ZXJzaW9ucxgEIAEoCzIvLmZpbmRlcl9ob21lLmdycGMu",
            "Y29tbW9uLm1vZGVsLnYxLlBsYW50VmVyc2lvbnMiugIKE1VwZGF0ZVJlbW90",
            "ZVJlcXVlc3QSQQoLY2xpZW50X2luZm8YASABKAsyLC5maW5kZXJfaG9tZS5n",
            "cnBjLmNvbW1vbi5tb2RlbC52MS5DbGllbnRJbmZvEhAKCHBsYW50X2lkGAIg",
            "ASgJEkcKDnBsYW50X3ZlcnNpb25zGAMgASgLMi8uZmluZGVyX2hvbWUuZ3Jw",
            "Yy5jb21tb24ubW9kZWwudjEuUGxhbnRWZXJzaW9ucxI9CgZyZW1vdGUYBCAB",
            "KAsyLS5maW5kZXJfaG9tZS5ncnBjLmNvbW1vbi5tb2RlbC52MS5QbGFudFJl",
            "bW90ZRJGCgtyb29tX3JlbW90ZRgFIAEoCzIxLmZpbmRlcl9ob21lLmdycGMu",
            "Y29tbW9uLm1vZGVsLnYxLlBsYW50Um9vbVJlbW90ZSKcAQoOUmVtb3RlUmVz",
            "cG9uc2USRwoOcmVxdWVzdF9yZXN1bHQYASABKA4yLy5maW5kZXJfaG9tZS5n",
            "cnBjLmNvbW1vbi5tb2RlbC52MS5SZXF1ZXN0UmVzdWx0EkEKC2ZhaWxfcmVh",
            "c29uGAIgASgOMiwuZmluZGVyX2hvbWUuZ3JwYy5jb21tb24ubW9kZWwudjEu",
            "RmFpbFJlYXNvbmIGcHJvdG8z"));
      // FromGeneratedCode parses the bytes and resolves the types they import against the given
      // dependencies, so this array must list every file the descriptor refers to. The two leading
      // nulls mean no file-level enums and no extensions. Each entry then pairs a described
      // message, by position, with its CLR type and parser. Its string array names the properties
      // for that message's fields, in field order. For example, MoveRemoteResponse binds its three
      // fields to RequestResult, FailReason and RoomId. The four trailing nulls mean no oneofs,
      // nested enums, extensions or nested messages. Reordering the entries or the names would
      // bind fields to the wrong properties.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::PelraRio.Grpc.Common.Model.V1.CommonReflection.Descriptor, global::PelraRio.Grpc.Common.Model.V1.PlantDetailsMessagesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.MoveRemoteRequest), global::PelraRio.Grpc.Common.Model.V1.MoveRemoteRequest.Parser, new[]{ "ClientInfo", "PlantId", "PlantVersions", "RemoteId", "Room" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.MoveRemoteResponse), global::PelraRio.Grpc.Common.Model.V1.MoveRemoteResponse.Parser, new[]{ "RequestResult", "FailReason", "RoomId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomRequest), global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomRequest.Parser, new[]{ "ClientInfo", "PlantId", "PlantVersions", "RemoteId", "RoomId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomResponse), global::PelraRio.Grpc.Common.Model.V1.RemoveRemoteFromRoomResponse.Parser, new[]{ "RequestResult", "FailReason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.UpdateRoomRequest), global::PelraRio.Grpc.Common.Model.V1.UpdateRoomRequest.Parser, new[]{ "ClientInfo", "PlantId", "PlantVersions", "Room" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.RoomResponse), global::PelraRio.Grpc.Common.Model.V1.RoomResponse.Parser, new[]{ "RequestResult", "FailReason", "Room", "PlantVersions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.UpdateRemoteRequest), global::PelraRio.Grpc.Common.Model.V1.UpdateRemoteRequest.Parser, new[]{ "ClientInfo", "PlantId", "PlantVersions", "Remote", "RoomRemote" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PelraRio.Grpc.Common.Model.V1.RemoteResponse), global::PelraRio.Grpc.Common.Model.V1.RemoteResponse.Parser, new[]{ "RequestResult", "FailReason" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
