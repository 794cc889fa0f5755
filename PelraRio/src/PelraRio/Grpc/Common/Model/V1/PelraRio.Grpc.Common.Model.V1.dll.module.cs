/*
 * Defines the scalar string fields and the static parser and descriptor accessors for two request
 * messages: one holds a plant id and a serial number, the other a plant id and a device id. Each
 * string field starts empty, and its setter rejects null. The serialization, equality, hashing and
 * merge code tests these strings with Length and no null check, so it relies on them never being
 * null. Each type finds its descriptor by position in a shared reflection descriptor's list of
 * message types, so those positions must stay in step with that list.
 */
namespace PelraRio.Grpc.Common.Model.V1
{
   public sealed partial class CheckConnectionBliss1Request : global::Google.Protobuf.IMessage<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request>, global::System.IEquatable<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request>, global::Google.Protobuf.IDeepCloneable<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request>, global::Google.Protobuf.IBufferMessage, global::PelraRio.Grpc.Common.Model.V1.IEntityWithClientInfo, global::PelraRio.Grpc.Common.Model.V1.IRequestValidable, global::PelraRio.Grpc.Common.Model.V1.IPlantRequest
   {
      /// <summary>
      /// Returns the single shared parser, which creates empty instances through the parameterless
      /// constructor and then fills them from the input.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static global::Google.Protobuf.MessageParser<global::PelraRio.Grpc.Common.Model.V1.CheckConnectionBliss1Request> Parser { get { return _parser; } }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        // Position 4 picks this message's entry from the shared MessageTypes list; a wrong
        // position would make reflection-based code, such as the JSON formatter used by ToString,
        // describe another message's fields.
        get { return global::PelraRio.Grpc.Common.Model.V1.BlissConfigurationMessagesReflection.Descriptor.MessageTypes[4]; }
      }

      /// <summary>
      /// Explicit interface member, so code holding only an IMessage reference still reaches the
      /// same static descriptor.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
        get { return Descriptor; }
      }

      /// <summary>
      /// Leaves every field at its default (strings empty, submessages null); both the parser and
      /// the copy constructor start from this state.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public CheckConnectionBliss1Request() {
      }

      /// <summary>
      /// Empty rather than null, because empty means unset: writing, hashing and merging skip a
      /// zero-length value.
      /// </summary>
      string plantId_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string PlantId {
        get { return plantId_; }
        set {
          // CheckNotNull throws ArgumentNullException on null, so assigning null fails here
          // instead of in a later Length test.
          plantId_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>
      /// Same empty-means-unset rule as the plant id; a serial number of "" is never written to the
      /// wire.
      /// </summary>
      string serialNumber_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string SerialNumber {
        get { return serialNumber_; }
        set {
          // Rejects null for the same reason as the plant id setter.
          serialNumber_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

    }

   public sealed partial class DeleteBliss1Request : global::Google.Protobuf.IMessage<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request>, global::System.IEquatable<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request>, global::Google.Protobuf.IDeepCloneable<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request>, global::Google.Protobuf.IBufferMessage, global::PelraRio.Grpc.Common.Model.V1.IEntityWithClientInfo, global::PelraRio.Grpc.Common.Model.V1.IRequestValidable, global::PelraRio.Grpc.Common.Model.V1.IPlantRequest
   {
      /// <summary>
      /// Shared parser for this message; it builds each instance with the parameterless constructor
      /// below.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static global::Google.Protobuf.MessageParser<global::PelraRio.Grpc.Common.Model.V1.DeleteBliss1Request> Parser { get { return _parser; } }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        // Position 6 in the same shared list; each message type needs its own distinct position
        // there.
        get { return global::PelraRio.Grpc.Common.Model.V1.BlissConfigurationMessagesReflection.Descriptor.MessageTypes[6]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)] global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public DeleteBliss1Request() {
      }

      /// <summary>
      /// Empty until set; an empty plant id is left out of the encoded bytes and of the hash.
      /// </summary>
      string plantId_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string PlantId {
        get { return plantId_; }
        set {
          plantId_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>
      /// Starts empty, so code that reads the device id never has to handle null.
      /// </summary>
      string deviceId_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public string DeviceId {
        get { return deviceId_; }
        set {
          // Null is refused here, keeping the non-null rule the Length tests depend on.
          deviceId_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

    }

}
