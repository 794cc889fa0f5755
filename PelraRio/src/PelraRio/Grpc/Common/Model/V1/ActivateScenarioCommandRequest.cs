/*
 * Describes a request to activate a scenario on an installation, with a nested ClientInfo in field
 * 1, PlantId in field 2 and ScenarioId in field 3, all length-delimited. IsValid is the one member
 * that applies rules beyond the wire format: it requires ClientInfo and passes both identifiers to
 * GarlaVia.FieldValidator. InternalWriteTo and CalculateSize both skip a null ClientInfo and empty
 * strings. InternalMergeFrom merges a repeated ClientInfo into one instance rather than replacing
 * it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace PelraRio.Grpc.Common.Model.V1 {
  public sealed partial class ActivateScenarioCommandRequest : pb::IMessage<ActivateScenarioCommandRequest>
      , global::PelraRio.Grpc.Common.Model.V1.IEntityWithClientInfo {
  #region Fields
    /// <summary>
    /// The factory gives parsing an empty request whose strings start empty and whose ClientInfo
    /// starts null.
    /// </summary>
    private static readonly pb::MessageParser<ActivateScenarioCommandRequest> _parser = new pb::MessageParser<ActivateScenarioCommandRequest>(() => new ActivateScenarioCommandRequest());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// The checks run in order and stop at the first failure. A null ClientInfo returns false
    /// before either validator is called, and ScenarioId is checked only when PlantId passes.
    /// InternalMergeFrom does not call this, so a decoded request stays unchecked until IsValid is
    /// called.
    /// </summary>
    public bool IsValid()
        {
            return ClientInfo!=null && GarlaVia.FieldValidator.IsValidPlant(PlantId) && GarlaVia.FieldValidator.IsValidScenario(ScenarioId);
        }

  #endregion
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ActivateScenarioCommandRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 refers to the YeslyCommandMessagesReflection message list, a different descriptor
      // set from the one the response messages use.
      get { return global::PelraRio.Grpc.Common.Model.V1.YeslyCommandMessagesReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ActivateScenarioCommandRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ActivateScenarioCommandRequest(ActivateScenarioCommandRequest other) : this() {
      // ClientInfo is deep-copied with its own Clone, so edits to the copy's client details do not
      // reach the source. The strings are immutable and can be shared.
      clientInfo_ = other.clientInfo_ != null ? other.clientInfo_.Clone() : null;
      plantId_ = other.plantId_;
      scenarioId_ = other.scenarioId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ActivateScenarioCommandRequest Clone() {
      return new ActivateScenarioCommandRequest(this);
    }
    #endregion
    #region Properties
    /// <summary>Field number for the "ClientInfo" field.</summary>
    public const int ClientInfoFieldNumber = 1;
    /// <summary>
    /// Null means absent: the field is left out on write, and the getter returns null rather than
    /// an empty instance, so callers must check before reading its members.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.ClientInfo clientInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.ClientInfo ClientInfo {
      get { return clientInfo_; }
      set {
        clientInfo_ = value;
      }
    }

    /// <summary>Field number for the "PlantId" field.</summary>
    public const int PlantIdFieldNumber = 2;
    private string plantId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PlantId {
      get { return plantId_; }
      set {
        // CheckNotNull refuses null with ArgumentNullException. Use an empty string for "not set",
        // which is also the value skipped on write.
        plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ScenarioId" field.</summary>
    public const int ScenarioIdFieldNumber = 3;
    private string scenarioId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ScenarioId {
      get { return scenarioId_; }
      set {
        scenarioId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ActivateScenarioCommandRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ActivateScenarioCommandRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles null on either side and otherwise uses ClientInfo's own value
      // equality.
      if (!object.Equals(ClientInfo, other.ClientInfo)) return false;
      if (PlantId != other.PlantId) return false;
      if (ScenarioId != other.ScenarioId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (clientInfo_ != null) hash ^= ClientInfo.GetHashCode();
      if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
      if (ScenarioId.Length != 0) hash ^= ScenarioId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (clientInfo_ != null) {
        // Tag 10 is (1 << 3) | 2, field 1 with the length-delimited wire type. Tags 18 and 26
        // below are (2 << 3) | 2 and (3 << 3) | 2.
        output.WriteRawTag(10);
        // Writes a length prefix and then the nested message. An empty but non-null ClientInfo
        // still emits tag 10 and a zero length, which is how its presence survives a round trip.
        output.WriteMessage(ClientInfo);
      }
      if (PlantId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PlantId);
      }
      if (ScenarioId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ScenarioId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (clientInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientInfo);
      }
      if (PlantId.Length != 0) {
        // The size is the tag byte plus the length prefix plus the UTF-8 bytes. A PlantId of "abc"
        // costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
      }
      if (ScenarioId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ScenarioId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ActivateScenarioCommandRequest other) {
      if (other == null) {
        return;
      }
      // The nested message is merged field by field into the existing ClientInfo, which is created
      // first if absent. Values already set here survive wherever other holds defaults.
      if (other.clientInfo_ != null) {
        if (clientInfo_ == null) {
          ClientInfo = new global::PelraRio.Grpc.Common.Model.V1.ClientInfo();
        }
        ClientInfo.MergeFrom(other.ClientInfo);
      }
      // Empty strings in other never overwrite, so merging cannot clear PlantId or ScenarioId.
      if (other.PlantId.Length != 0) {
        PlantId = other.PlantId;
      }
      if (other.ScenarioId.Length != 0) {
        ScenarioId = other.ScenarioId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated occurrences of a message field are merged, so a second field 1 in the input
            // adds to the ClientInfo built from the first instead of discarding it.
            if (clientInfo_ == null) {
              ClientInfo = new global::PelraRio.Grpc.Common.Model.V1.ClientInfo();
            }
            input.ReadMessage(ClientInfo);
            break;
          }
          case 18: {
            // For strings the last occurrence wins. ReadString yields a non-null value, so the
            // setter's null check always passes here.
            PlantId = input.ReadString();
            break;
          }
          case 26: {
            ScenarioId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
#endregion Messages

#endregion Designer generated code
