/*
 * Holds one share record (sender, recipient, plant, role, access window, linked id lists and
 * status) and converts it to and from the protocol buffers binary format through the
 * Google.Protobuf runtime. Writing goes WriteTo → InternalWriteTo, and CalculateSize must report
 * exactly the bytes that path emits. Reading goes Parser or MergeFrom(CodedInputStream) →
 * InternalMergeFrom, which dispatches on each wire tag. Fields left at their default value ("", 0,
 * false, null, empty list) are skipped by Equals-adjacent hashing, sizing and writing alike. Any
 * tag this type does not recognize is kept in _unknownFields, so a read-then-write round trip
 * keeps bytes this class cannot interpret.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PelraRio.Grpc.Common.Model.V1 {

#region Messages
/// <summary>
/// Plain string fields use "" as their unset value, while RecipientFullName and Language are
/// nullable wrapper strings where null means absent and "" means present but empty.
/// </summary>
public sealed class Share : pb::IMessage<Share>
    , pb::IBufferMessage
{
  /// <summary>
  /// The parser builds an empty Share with the parameterless constructor and then fills it from the
  /// input, so its results start from the same defaults as a new instance.
  /// </summary>
  private static readonly pb::MessageParser<Share> _parser = new pb::MessageParser<Share>(() => new Share());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in; writing, sizing, hashing and
  /// equality all handle the null case.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<Share> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Returns the fifth entry of the file descriptor's message list, so this index depends on the
    // order in which that descriptor lists its messages.
    get { return global::PelraRio.Grpc.Common.Model.V1.YouShareMessagesReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Share() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Share(Share other) : this() {
    id_ = other.id_;
    plantId_ = other.plantId_;
    senderEmail_ = other.senderEmail_;
    recipientFullName_ = other.recipientFullName_;
    recipientEmail_ = other.recipientEmail_;
    language_ = other.language_;
    role_ = other.role_;
    accessPolicy_ = other.accessPolicy_;
    // A null timestamp stays null in the copy, which keeps "not set" distinct from a zero
    // timestamp.
    accessFrom_ = other.accessFrom_ != null ? other.accessFrom_.Clone() : null;
    accessTo_ = other.accessTo_ != null ? other.accessTo_.Clone() : null;
    // The list fields are readonly and never null, so they can be cloned without a null check.
    deviceIds_ = other.deviceIds_.Clone();
    scenarioIds_ = other.scenarioIds_.Clone();
    createdAt_ = other.createdAt_ != null ? other.createdAt_.Clone() : null;
    updatedAt_ = other.updatedAt_ != null ? other.updatedAt_.Clone() : null;
    status_ = other.status_;
    isOnlyUser_ = other.isOnlyUser_;
    blissIds_ = other.blissIds_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public Share Clone() {
    // Returns an independent deep copy built by the copy constructor.
    return new Share(this);
  }

  /// <summary>
  /// Field numbers are the wire identifiers; the tag written for a field is (number &lt;&lt; 3) |
  /// wire type, for example 1 &lt;&lt; 3 | 2 = 10 for this length-delimited string.
  /// </summary>
  public const int IdFieldNumber = 1;
  private string id_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Id {
    get { return id_; }
    set {
      // Null is rejected with an exception, so a required string can be cleared only by assigning
      // "".
      id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int PlantIdFieldNumber = 2;
  private string plantId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string PlantId {
    get { return plantId_; }
    set {
      plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int SenderEmailFieldNumber = 3;
  private string senderEmail_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string SenderEmail {
    get { return senderEmail_; }
    set {
      senderEmail_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int RecipientFullNameFieldNumber = 4;
  /// <summary>
  /// Wrapper codec for field 4; its tag 34 comes from 4 &lt;&lt; 3 | 2, and it writes the string
  /// inside a nested wrapper message so presence survives on the wire.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_recipientFullName_codec = pb::FieldCodec.ForClassWrapper<string>(34);
  /// <summary>
  /// No initializer, so null means the field is absent and it is neither written nor counted in the
  /// hash.
  /// </summary>
  private string recipientFullName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string RecipientFullName {
    get { return recipientFullName_; }
    set {
      // Unlike the plain strings, null is accepted here and marks the field as absent again.
      recipientFullName_ = value;
    }
  }

  public const int RecipientEmailFieldNumber = 5;
  private string recipientEmail_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string RecipientEmail {
    get { return recipientEmail_; }
    set {
      recipientEmail_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int LanguageFieldNumber = 6;
  /// <summary>
  /// Wrapper codec for field 6; tag 50 comes from 6 &lt;&lt; 3 | 2.
  /// </summary>
  private static readonly pb::FieldCodec<string> _single_language_codec = pb::FieldCodec.ForClassWrapper<string>(50);
  private string language_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Language {
    get { return language_; }
    set {
      language_ = value;
    }
  }

  public const int RoleFieldNumber = 7;
  /// <summary>
  /// The zero enum value is the default and is never written, so a Role read back as 0 cannot be
  /// told apart from one that was never set.
  /// </summary>
  private global::PelraRio.Grpc.Common.Model.V1.UserRole role_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::PelraRio.Grpc.Common.Model.V1.UserRole Role {
    get { return role_; }
    set {
      role_ = value;
    }
  }

  public const int AccessPolicyFieldNumber = 8;
  private string accessPolicy_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string AccessPolicy {
    get { return accessPolicy_; }
    set {
      accessPolicy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int AccessFromFieldNumber = 9;
  /// <summary>
  /// Null means unset; the setter stores the given instance itself, so later changes to that
  /// Timestamp object show through this property.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp accessFrom_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp AccessFrom {
    get { return accessFrom_; }
    set {
      accessFrom_ = value;
    }
  }

  public const int AccessToFieldNumber = 10;
  private global::Google.Protobuf.WellKnownTypes.Timestamp accessTo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp AccessTo {
    get { return accessTo_; }
    set {
      accessTo_ = value;
    }
  }

  public const int DeviceIdsFieldNumber = 11;
  /// <summary>
  /// Each list element is written as its own field-11 entry with tag 90 (11 &lt;&lt; 3 | 2);
  /// strings are never packed.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_deviceIds_codec
      = pb::FieldCodec.ForString(90);
  /// <summary>
  /// Readonly with a getter only: callers add to or clear the list in place and cannot replace it.
  /// </summary>
  private readonly pbc::RepeatedField<string> deviceIds_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> DeviceIds {
    get { return deviceIds_; }
  }

  public const int ScenarioIdsFieldNumber = 12;
  private static readonly pb::FieldCodec<string> _repeated_scenarioIds_codec
      = pb::FieldCodec.ForString(98);
  private readonly pbc::RepeatedField<string> scenarioIds_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> ScenarioIds {
    get { return scenarioIds_; }
  }

  public const int CreatedAtFieldNumber = 13;
  private global::Google.Protobuf.WellKnownTypes.Timestamp createdAt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp CreatedAt {
    get { return createdAt_; }
    set {
      createdAt_ = value;
    }
  }

  public const int UpdatedAtFieldNumber = 14;
  private global::Google.Protobuf.WellKnownTypes.Timestamp updatedAt_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::Google.Protobuf.WellKnownTypes.Timestamp UpdatedAt {
    get { return updatedAt_; }
    set {
      updatedAt_ = value;
    }
  }

  public const int StatusFieldNumber = 15;
  private string status_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Status {
    get { return status_; }
    set {
      status_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int IsOnlyUserFieldNumber = 16;
  private bool isOnlyUser_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool IsOnlyUser {
    get { return isOnlyUser_; }
    set {
      isOnlyUser_ = value;
    }
  }

  public const int BlissIdsFieldNumber = 17;
  /// <summary>
  /// Tag 138 (17 &lt;&lt; 3 | 2) is above 127, so the codec writes it as a two-byte varint.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_blissIds_codec
      = pb::FieldCodec.ForString(138);
  private readonly pbc::RepeatedField<string> blissIds_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> BlissIds {
    get { return blissIds_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The "as" cast yields null for any other type, and the typed overload then returns false.
    return Equals(other as Share);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(Share other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String comparison is by value; for the wrapper fields a null and a "" value count as
    // different.
    if (Id != other.Id) return false;
    if (PlantId != other.PlantId) return false;
    if (SenderEmail != other.SenderEmail) return false;
    if (RecipientFullName != other.RecipientFullName) return false;
    if (RecipientEmail != other.RecipientEmail) return false;
    if (Language != other.Language) return false;
    if (Role != other.Role) return false;
    if (AccessPolicy != other.AccessPolicy) return false;
    // object.Equals treats two nulls as equal and one null as unequal, then compares timestamps by
    // value.
    if (!object.Equals(AccessFrom, other.AccessFrom)) return false;
    if (!object.Equals(AccessTo, other.AccessTo)) return false;
    // List comparison is element by element and in order, so the same ids in another order make
    // the messages unequal.
    if(!deviceIds_.Equals(other.deviceIds_)) return false;
    if(!scenarioIds_.Equals(other.scenarioIds_)) return false;
    if (!object.Equals(CreatedAt, other.CreatedAt)) return false;
    if (!object.Equals(UpdatedAt, other.UpdatedAt)) return false;
    if (Status != other.Status) return false;
    if (IsOnlyUser != other.IsOnlyUser) return false;
    if(!blissIds_.Equals(other.blissIds_)) return false;
    // Unknown fields take part too, so two messages differing only in unrecognized data are
    // unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Default-valued fields are skipped, which keeps the hash consistent with Equals for messages
    // that hold the same values.
    if (Id.Length != 0) hash ^= Id.GetHashCode();
    if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
    if (SenderEmail.Length != 0) hash ^= SenderEmail.GetHashCode();
    if (recipientFullName_ != null) hash ^= RecipientFullName.GetHashCode();
    if (RecipientEmail.Length != 0) hash ^= RecipientEmail.GetHashCode();
    if (language_ != null) hash ^= Language.GetHashCode();
    if (Role != 0) hash ^= Role.GetHashCode();
    if (AccessPolicy.Length != 0) hash ^= AccessPolicy.GetHashCode();
    if (accessFrom_ != null) hash ^= AccessFrom.GetHashCode();
    if (accessTo_ != null) hash ^= AccessTo.GetHashCode();
    // Lists are always mixed in because an empty list hashes the same in every instance.
    hash ^= deviceIds_.GetHashCode();
    hash ^= scenarioIds_.GetHashCode();
    if (createdAt_ != null) hash ^= CreatedAt.GetHashCode();
    if (updatedAt_ != null) hash ^= UpdatedAt.GetHashCode();
    if (Status.Length != 0) hash ^= Status.GetHashCode();
    if (IsOnlyUser != false) hash ^= IsOnlyUser.GetHashCode();
    hash ^= blissIds_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces a JSON rendering meant for logs and debugging, not for exchange with other systems.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // The runtime sets up a write context and then calls InternalWriteTo.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in field-number order, and each one is skipped when at its default so
    // that an empty message serializes to zero bytes.
    if (Id.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Id);
    }
    if (PlantId.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(PlantId);
    }
    if (SenderEmail.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(SenderEmail);
    }
    // The check is on the backing field rather than on length, so a present but empty wrapper
    // value is still written.
    if (recipientFullName_ != null) {
      _single_recipientFullName_codec.WriteTagAndValue(ref output, RecipientFullName);
    }
    if (RecipientEmail.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(RecipientEmail);
    }
    if (language_ != null) {
      _single_language_codec.WriteTagAndValue(ref output, Language);
    }
    if (Role != 0) {
      output.WriteRawTag(56);
      output.WriteEnum((int) Role);
    }
    if (AccessPolicy.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(AccessPolicy);
    }
    if (accessFrom_ != null) {
      output.WriteRawTag(74);
      output.WriteMessage(AccessFrom);
    }
    if (accessTo_ != null) {
      output.WriteRawTag(82);
      output.WriteMessage(AccessTo);
    }
    // An empty list writes nothing; otherwise one tag plus one string is written per element.
    deviceIds_.WriteTo(ref output, _repeated_deviceIds_codec);
    scenarioIds_.WriteTo(ref output, _repeated_scenarioIds_codec);
    if (createdAt_ != null) {
      output.WriteRawTag(106);
      output.WriteMessage(CreatedAt);
    }
    if (updatedAt_ != null) {
      output.WriteRawTag(114);
      output.WriteMessage(UpdatedAt);
    }
    if (Status.Length != 0) {
      output.WriteRawTag(122);
      output.WriteString(Status);
    }
    if (IsOnlyUser != false) {
      // Field 16 needs tag 128 (16 << 3 | 0), which as a varint is the two bytes 128 and 1.
      output.WriteRawTag(128, 1);
      output.WriteBool(IsOnlyUser);
    }
    blissIds_.WriteTo(ref output, _repeated_blissIds_codec);
    // Unrecognized data read earlier goes out last, unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must mirror InternalWriteTo condition for condition, because callers use this count to size
    // buffers and length prefixes.
    int size = 0;
    if (Id.Length != 0) {
      // The leading 1 is the one-byte tag; ComputeStringSize adds the length prefix and the UTF-8
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
    }
    if (PlantId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
    }
    if (SenderEmail.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SenderEmail);
    }
    if (recipientFullName_ != null) {
      size += _single_recipientFullName_codec.CalculateSizeWithTag(RecipientFullName);
    }
    if (RecipientEmail.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RecipientEmail);
    }
    if (language_ != null) {
      size += _single_language_codec.CalculateSizeWithTag(Language);
    }
    if (Role != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Role);
    }
    if (AccessPolicy.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AccessPolicy);
    }
    if (accessFrom_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AccessFrom);
    }
    if (accessTo_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AccessTo);
    }
    size += deviceIds_.CalculateSize(_repeated_deviceIds_codec);
    size += scenarioIds_.CalculateSize(_repeated_scenarioIds_codec);
    if (createdAt_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreatedAt);
    }
    if (updatedAt_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(UpdatedAt);
    }
    if (Status.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Status);
    }
    if (IsOnlyUser != false) {
      // A two-byte tag plus a one-byte bool value, 3 bytes in total.
      size += 1 + 2;
    }
    size += blissIds_.CalculateSize(_repeated_blissIds_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(Share other) {
    // Merging a null message is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-default incoming values overwrite, so a merge can never reset a field back to "", 0
    // or false.
    if (other.Id.Length != 0) {
      Id = other.Id;
    }
    if (other.PlantId.Length != 0) {
      PlantId = other.PlantId;
    }
    if (other.SenderEmail.Length != 0) {
      SenderEmail = other.SenderEmail;
    }
    if (other.recipientFullName_ != null) {
      // An incoming empty wrapper value fills a field that is absent but does not overwrite an
      // existing value; with "X" already set, merging "" keeps "X", and merging "Y" gives "Y".
      if (recipientFullName_ == null ||
          other.RecipientFullName != "") {
        RecipientFullName = other.RecipientFullName;
      }
    }
    if (other.RecipientEmail.Length != 0) {
      RecipientEmail = other.RecipientEmail;
    }
    if (other.language_ != null) {
      if (language_ == null ||
          other.Language != "") {
        Language = other.Language;
      }
    }
    if (other.Role != 0) {
      Role = other.Role;
    }
    if (other.AccessPolicy.Length != 0) {
      AccessPolicy = other.AccessPolicy;
    }
    // Timestamps are merged into the existing instance, which is created first when absent,
    // instead of being replaced by reference.
    if (other.accessFrom_ != null) {
      if (accessFrom_ == null) {
        AccessFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      AccessFrom.MergeFrom(other.AccessFrom);
    }
    if (other.accessTo_ != null) {
      if (accessTo_ == null) {
        AccessTo = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      AccessTo.MergeFrom(other.AccessTo);
    }
    // Lists are appended, not replaced, so merging the same message twice duplicates its ids.
    deviceIds_.Add(other.deviceIds_);
    scenarioIds_.Add(other.scenarioIds_);
    if (other.createdAt_ != null) {
      if (createdAt_ == null) {
        CreatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      CreatedAt.MergeFrom(other.CreatedAt);
    }
    if (other.updatedAt_ != null) {
      if (updatedAt_ == null) {
        UpdatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      UpdatedAt.MergeFrom(other.UpdatedAt);
    }
    if (other.Status.Length != 0) {
      Status = other.Status;
    }
    if (other.IsOnlyUser != false) {
      IsOnlyUser = other.IsOnlyUser;
    }
    blissIds_.Add(other.blissIds_);
    // Unknown fields from both messages are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // The runtime sets up a parse context and then calls InternalMergeFrom.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; the data is merged into the
    // current values rather than replacing them.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags, including known field numbers sent with an unexpected wire type,
          // are stored instead of dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // When a scalar appears more than once in the input, the last value read wins.
          Id = input.ReadString();
          break;
        }
        case 18: {
          PlantId = input.ReadString();
          break;
        }
        case 26: {
          SenderEmail = input.ReadString();
          break;
        }
        case 34: {
          string value = _single_recipientFullName_codec.Read(ref input);
          // Applies the same rule as MergeFrom: an empty value read from the input overwrites only
          // an absent field.
          if (recipientFullName_ == null ||
              value != "") {
            RecipientFullName = value;
          }
          break;
        }
        case 42: {
          RecipientEmail = input.ReadString();
          break;
        }
        case 50: {
          string value = _single_language_codec.Read(ref input);
          if (language_ == null ||
              value != "") {
            Language = value;
          }
          break;
        }
        case 56: {
          // The integer is cast without range checking, so enum values unknown to this code are
          // kept as their number.
          Role = (global::PelraRio.Grpc.Common.Model.V1.UserRole) input.ReadEnum();
          break;
        }
        case 66: {
          AccessPolicy = input.ReadString();
          break;
        }
        case 74: {
          // A repeated timestamp field in the input merges into the first one instead of replacing
          // it.
          if (accessFrom_ == null) {
            AccessFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(AccessFrom);
          break;
        }
        case 82: {
          if (accessTo_ == null) {
            AccessTo = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(AccessTo);
          break;
        }
        case 90: {
          // Appends to the existing list, so ids already present before parsing are kept.
          deviceIds_.AddEntriesFrom(ref input, _repeated_deviceIds_codec);
          break;
        }
        case 98: {
          scenarioIds_.AddEntriesFrom(ref input, _repeated_scenarioIds_codec);
          break;
        }
        case 106: {
          if (createdAt_ == null) {
            CreatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(CreatedAt);
          break;
        }
        case 114: {
          if (updatedAt_ == null) {
            UpdatedAt = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(UpdatedAt);
          break;
        }
        case 122: {
          Status = input.ReadString();
          break;
        }
        case 128: {
          // The two-byte tag written for field 16 decodes to the value 128 here.
          IsOnlyUser = input.ReadBool();
          break;
        }
        case 138: {
          blissIds_.AddEntriesFrom(ref input, _repeated_blissIds_codec);
          break;
        }
      }
    }
  }
}

#endregion
}

#endregion Designer generated code
