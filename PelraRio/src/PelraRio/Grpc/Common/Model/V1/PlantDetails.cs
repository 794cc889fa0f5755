/*
 * Holds one plant record as a Protocol Buffers message and moves it between object form, binary
 * wire form and JSON diagnostics. Plain fields store their values directly, repeated fields live
 * in read-only RepeatedField lists, and nullable wrapper fields use codecs so that null means
 * absent. Binary output goes through InternalWriteTo, whose byte count must match CalculateSize,
 * and input goes through InternalMergeFrom, which dispatches on each wire tag and keeps
 * unrecognized tags in _unknownFields so they survive a round trip. Clone, Equals, GetHashCode,
 * MergeFrom, writing and reading all walk the same field set, so a new field has to be handled in
 * every one of them.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace PelraRio.Grpc.Common.Model.V1 {

  #region Messages
  /// <summary>
  /// Plant Access object
  /// </summary>
  public sealed class PlantDetails : pb::IMessage<PlantDetails>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory builds an empty PlantDetails for each parse, which the library
    /// then fills through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PlantDetails> _parser = new pb::MessageParser<PlantDetails>(() => new PlantDetails());
    /// <summary>
    /// Raw fields read from the wire whose tags the switch in InternalMergeFrom does not recognize;
    /// it stays null until the first such tag arrives and is written back out after all known
    /// fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for parsing, e.g. PlantDetails.Parser.ParseFrom(bytes); the same parser instance
    /// is shared by all callers.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PlantDetails> Parser { get { return _parser; } }

    /// <summary>
    /// The descriptor is the entry at index 2 of the message types in the enclosing file's
    /// reflection descriptor, so that position must line up with this class.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::PelraRio.Grpc.Common.Model.V1.PlantDetailsMessagesReflection.Descriptor.MessageTypes[2]; }
    }

    /// <summary>
    /// Explicit interface form, so code holding the message as IMessage gets the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves strings at "", numbers at zero, bool at false, message and wrapper fields at null and
    /// every list empty, which together form an all-default message that writes zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlantDetails() {
    }

    /// <summary>
    /// Deep copy: Timestamp and HomeSettings values are cloned when present, each list is cloned
    /// with its elements, and strings are shared since they are immutable; wrapper fields go
    /// through their properties, which accept null, so absence is copied as absence.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlantDetails(PlantDetails other) : this() {
      plantId_ = other.plantId_;
      name_ = other.name_;
      // A separate Timestamp instance, so later edits to either message's LastSave stay apart.
      lastSave_ = other.lastSave_ != null ? other.lastSave_.Clone() : null;
      clientSerial_ = other.clientSerial_;
      version_ = other.version_;
      role_ = other.role_;
      accessPolicy_ = other.accessPolicy_;
      accessFrom_ = other.accessFrom_ != null ? other.accessFrom_.Clone() : null;
      accessTo_ = other.accessTo_ != null ? other.accessTo_.Clone() : null;
      homeSettingsVersion_ = other.homeSettingsVersion_;
      // The list fields are readonly but may be assigned here because this is a constructor; the
      // initializer's empty list is replaced by the clone.
      keys_ = other.keys_.Clone();
      yeslyDevices_ = other.yeslyDevices_.Clone();
      scenarios_ = other.scenarios_.Clone();
      virtualButtons_ = other.virtualButtons_.Clone();
      homeSettings_ = other.homeSettings_ != null ? other.homeSettings_.Clone() : null;
      blissDevices_ = other.blissDevices_.Clone();
      gateways_ = other.gateways_.Clone();
      keysToDelete_ = other.keysToDelete_.Clone();
      Address1 = other.Address1;
      Address2 = other.Address2;
      Zip = other.Zip;
      City = other.City;
      Country = other.Country;
      Lat = other.Lat;
      Lng = other.Lng;
      Timezone = other.Timezone;
      autoawayEnabled_ = other.autoawayEnabled_;
      AutoawayRange = other.AutoawayRange;
      GatewayPlantVersion = other.GatewayPlantVersion;
      // Copies the unknown fields too, so a clone writes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns an independent copy through the copy constructor; changing a list or nested message
    /// of the copy leaves this instance alone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PlantDetails Clone() {
      return new PlantDetails(this);
    }

    /// <summary>
    /// Plain proto3 string: never null, and "" counts as unset, so it is neither written nor
    /// hashed.
    /// </summary>
    private string plantId_ = "";
    /// <summary>
    /// Tag=1
    /// This is the universal Plant Id known by the system
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PlantId {
      get { return plantId_; }
      set {
        // Rejects null with an ArgumentNullException; assign "" to clear the field instead.
        plantId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PlantId" field.</summary>
    public const int PlantIdFieldNumber = 1;

    private string name_ = "";
    /// <summary>
    /// Tag=2
    /// This is the display name for the plant associated with the AccessId
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;

    /// <summary>
    /// Null means not set; the setter takes null, and writing, hashing and merging all test this
    /// field for null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastSave_;
    /// <summary>
    /// Tag=3
    /// This is the date-time of the last time the plant was updated
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp LastSave {
      get { return lastSave_; }
      set {
        lastSave_ = value;
      }
    }

    /// <summary>Field number for the "LastSave" field.</summary>
    public const int LastSaveFieldNumber = 3;

    /// <summary>
    /// Zero is the default and is not written, so 0 and an absent field read back the same.
    /// </summary>
    private int clientSerial_;
    /// <summary>
    /// Tag=4
    /// This is the client Id that updated this plant last
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ClientSerial {
      get { return clientSerial_; }
      set {
        clientSerial_ = value;
      }
    }

    /// <summary>Field number for the "ClientSerial" field.</summary>
    public const int ClientSerialFieldNumber = 4;

    private int version_;
    /// <summary>
    /// Tag=5
    /// This is the version of the plant structure
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 5;

    private string role_ = "";
    /// <summary>
    /// Tag=6
    /// This is the type of access role (e.g. installer, nominee, owner etc...)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Role {
      get { return role_; }
      set {
        role_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Role" field.</summary>
    public const int RoleFieldNumber = 6;

    private string accessPolicy_ = "";
    /// <summary>
    /// Tag=7
    /// This is the access pilicy associated with the key
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AccessPolicy {
      get { return accessPolicy_; }
      set {
        accessPolicy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AccessPolicy" field.</summary>
    public const int AccessPolicyFieldNumber = 7;

    /// <summary>
    /// AccessFrom and AccessTo are kept as separate optional Timestamps; nothing in this class
    /// checks how they relate to each other.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp accessFrom_;
    /// <summary>
    /// Tag=8
    /// This is the access from date-time
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp AccessFrom {
      get { return accessFrom_; }
      set {
        accessFrom_ = value;
      }
    }

    /// <summary>Field number for the "AccessFrom" field.</summary>
    public const int AccessFromFieldNumber = 8;

    private global::Google.Protobuf.WellKnownTypes.Timestamp accessTo_;
    /// <summary>
    /// Tag=9
    /// This is the access to date-time
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp AccessTo {
      get { return accessTo_; }
      set {
        accessTo_ = value;
      }
    }

    /// <summary>Field number for the "AccessTo" field.</summary>
    public const int AccessToFieldNumber = 9;

    /// <summary>
    /// Stored apart from HomeSettings; nothing in this class keeps the two in step.
    /// </summary>
    private int homeSettingsVersion_;
    /// <summary>
    /// Tag=10
    /// This is the sequence of home settings
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int HomeSettingsVersion {
      get { return homeSettingsVersion_; }
      set {
        homeSettingsVersion_ = value;
      }
    }

    /// <summary>Field number for the "HomeSettingsVersion" field.</summary>
    public const int HomeSettingsVersionFieldNumber = 10;

    /// <summary>
    /// Codec for the Keys list; 90 is the wire tag, field 11 shifted left three bits plus wire type
    /// 2 for length-delimited, i.e. 11*8+2.
    /// </summary>
    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.Key> _repeated_keys_codec
        = pb::FieldCodec.ForMessage(90, global::PelraRio.Grpc.Common.Model.V1.Key.Parser);
    /// <summary>
    /// Readonly and exposed without a setter, so callers change the contents through Add, Clear and
    /// the like but cannot swap the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Key> keys_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Key>();
    /// <summary>
    /// Tag=11
    /// List of keys
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Key> Keys {
      get { return keys_; }
    }

    /// <summary>Field number for the "Keys" field.</summary>
    public const int KeysFieldNumber = 11;

    /// <summary>
    /// Tag 98 is 12*8+2, the length-delimited tag for field 12.
    /// </summary>
    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.YeslyDevice> _repeated_yeslyDevices_codec
        = pb::FieldCodec.ForMessage(98, global::PelraRio.Grpc.Common.Model.V1.YeslyDevice.Parser);
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.YeslyDevice> yeslyDevices_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.YeslyDevice>();
    /// <summary>
    /// Tag=12
    /// List of yeslyDevices
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.YeslyDevice> YeslyDevices {
      get { return yeslyDevices_; }
    }

    /// <summary>Field number for the "YeslyDevices" field.</summary>
    public const int YeslyDevicesFieldNumber = 12;

    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.Scenario> _repeated_scenarios_codec
        = pb::FieldCodec.ForMessage(106, global::PelraRio.Grpc.Common.Model.V1.Scenario.Parser);
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Scenario> scenarios_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Scenario>();
    /// <summary>
    /// Tag=13
    /// List of scenarios
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Scenario> Scenarios {
      get { return scenarios_; }
    }

    /// <summary>Field number for the "Scenarios" field.</summary>
    public const int ScenariosFieldNumber = 13;

    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.VirtualButton> _repeated_virtualButtons_codec
        = pb::FieldCodec.ForMessage(114, global::PelraRio.Grpc.Common.Model.V1.VirtualButton.Parser);
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.VirtualButton> virtualButtons_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.VirtualButton>();
    /// <summary>
    /// Tag=14
    /// List of virtualButtons
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.VirtualButton> VirtualButtons {
      get { return virtualButtons_; }
    }

    /// <summary>Field number for the "VirtualButtons" field.</summary>
    public const int VirtualButtonsFieldNumber = 14;

    /// <summary>
    /// Null means absent; Equals, hashing, writing and merging all branch on that.
    /// </summary>
    private global::PelraRio.Grpc.Common.Model.V1.HomeSettings homeSettings_;
    /// <summary>
    /// Tag=15
    /// homeSettings of the installation
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PelraRio.Grpc.Common.Model.V1.HomeSettings HomeSettings {
      get { return homeSettings_; }
      set {
        homeSettings_ = value;
      }
    }

    /// <summary>Field number for the "HomeSettings" field.</summary>
    public const int HomeSettingsFieldNumber = 15;

    /// <summary>
    /// From field 16 on the tag no longer fits in seven bits: 16*8+2 = 130, which takes two bytes
    /// as a varint, and the list codec accounts for that itself.
    /// </summary>
    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.BlissDevice> _repeated_blissDevices_codec
        = pb::FieldCodec.ForMessage(130, global::PelraRio.Grpc.Common.Model.V1.BlissDevice.Parser);
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.BlissDevice> blissDevices_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.BlissDevice>();
    /// <summary>
    /// Tag=16
    /// List of blissDevices
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.BlissDevice> BlissDevices {
      get { return blissDevices_; }
    }

    /// <summary>Field number for the "BlissDevices" field.</summary>
    public const int BlissDevicesFieldNumber = 16;

    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.Gateway> _repeated_gateways_codec
        = pb::FieldCodec.ForMessage(138, global::PelraRio.Grpc.Common.Model.V1.Gateway.Parser);
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Gateway> gateways_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Gateway>();
    /// <summary>
    /// Tag=17
    /// List of gateways
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Gateway> Gateways {
      get { return gateways_; }
    }

    /// <summary>Field number for the "Gateways" field.</summary>
    public const int GatewaysFieldNumber = 17;

    /// <summary>
    /// KeysToDelete reuses the Key type under its own tag, 18*8+2 = 146, so these entries stay
    /// apart from Keys on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::PelraRio.Grpc.Common.Model.V1.Key> _repeated_keysToDelete_codec
        = pb::FieldCodec.ForMessage(146, global::PelraRio.Grpc.Common.Model.V1.Key.Parser);
    private readonly pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Key> keysToDelete_ = new pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Key>();
    /// <summary>
    /// Tag=18
    /// List of keys to delete
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PelraRio.Grpc.Common.Model.V1.Key> KeysToDelete {
      get { return keysToDelete_; }
    }

    /// <summary>Field number for the "KeysToDelete" field.</summary>
    public const int KeysToDeleteFieldNumber = 18;

    /// <summary>
    /// Wrapper codec for an optional string: the value is sent as a small nested message under tag
    /// 19*8+2 = 154, so a null property means the field is absent while "" can still be sent as a
    /// present value.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_address1_codec
        = pb::FieldCodec.ForClassWrapper<string>(154);
    /// <summary>
    /// Unlike PlantId, null is allowed here and means no address line; the other wrapper strings
    /// below follow the same rule.
    /// </summary>
    private string address1_;
    /// <summary>
    /// Tag=19
    /// The first line of the address of the plant
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Address1 {
      get { return address1_; }
      set {
        address1_ = value;
      }
    }

    /// <summary>Field number for the "Address1" field.</summary>
    public const int Address1FieldNumber = 19;

    private static readonly pb::FieldCodec<string> _single_address2_codec
        = pb::FieldCodec.ForClassWrapper<string>(162);
    private string address2_;
    /// <summary>
    /// Tag=20
    /// The second line of the address of the plant
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Address2 {
      get { return address2_; }
      set {
        address2_ = value;
      }
    }

    /// <summary>Field number for the "Address2" field.</summary>
    public const int Address2FieldNumber = 20;

    private static readonly pb::FieldCodec<string> _single_zip_codec
        = pb::FieldCodec.ForClassWrapper<string>(170);
    private string zip_;
    /// <summary>
    /// Tag=21
    /// The zip of the plant
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Zip {
      get { return zip_; }
      set {
        zip_ = value;
      }
    }

    /// <summary>Field number for the "Zip" field.</summary>
    public const int ZipFieldNumber = 21;

    private static readonly pb::FieldCodec<string> _single_city_codec
        = pb::FieldCodec.ForClassWrapper<string>(178);
    private string city_;
    /// <summary>
    /// Tag=22
    /// The city of the plant
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string City {
      get { return city_; }
      set {
        city_ = value;
      }
    }

    /// <summary>Field number for the "City" field.</summary>
    public const int CityFieldNumber = 22;

    private static readonly pb::FieldCodec<string> _single_country_codec
        = pb::FieldCodec.ForClassWrapper<string>(186);
    private string country_;
    /// <summary>
    /// Tag=23
    /// The country of the plant
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Country {
      get { return country_; }
      set {
        country_ = value;
      }
    }

    /// <summary>Field number for the "Country" field.</summary>
    public const int CountryFieldNumber = 23;

    /// <summary>
    /// Nullable double sent through a struct wrapper codec under tag 24*8+2 = 194; null is absent,
    /// while 0.0 is a real value that is still written.
    /// </summary>
    private static readonly pb::FieldCodec<double?> _single_lat_codec
        = pb::FieldCodec.ForStructWrapper<double>(194);
    private double? lat_;
    /// <summary>
    /// Tag=24
    /// The latitude of the plant
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double? Lat {
      get { return lat_; }
      set {
        lat_ = value;
      }
    }

    /// <summary>Field number for the "Lat" field.</summary>
    public const int LatFieldNumber = 24;

    private static readonly pb::FieldCodec<double?> _single_lng_codec
        = pb::FieldCodec.ForStructWrapper<double>(202);
    private double? lng_;
    /// <summary>
    /// Tag=25
    /// The longitude of the plant
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double? Lng {
      get { return lng_; }
      set {
        lng_ = value;
      }
    }

    /// <summary>Field number for the "Lng" field.</summary>
    public const int LngFieldNumber = 25;

    private static readonly pb::FieldCodec<string> _single_timezone_codec
        = pb::FieldCodec.ForClassWrapper<string>(210);
    private string timezone_;
    /// <summary>
    /// Tag=26
    /// The timezone of the plant in the format "{country-code}/{city}"
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Timezone {
      get { return timezone_; }
      set {
        timezone_ = value;
      }
    }

    /// <summary>Field number for the "Timezone" field.</summary>
    public const int TimezoneFieldNumber = 26;

    /// <summary>
    /// Plain bool, so false and absent cannot be told apart and only true is written.
    /// </summary>
    private bool autoawayEnabled_;
    /// <summary>
    /// Tag=27
    /// Whether autoAway should be enabled or not
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool AutoawayEnabled {
      get { return autoawayEnabled_; }
      set {
        autoawayEnabled_ = value;
      }
    }

    /// <summary>Field number for the "AutoawayEnabled" field.</summary>
    public const int AutoawayEnabledFieldNumber = 27;

    /// <summary>
    /// Optional 64-bit value sent as a wrapped message under tag 28*8+2 = 226.
    /// </summary>
    private static readonly pb::FieldCodec<long?> _single_autoawayRange_codec
        = pb::FieldCodec.ForStructWrapper<long>(226);
    private long? autoawayRange_;
    /// <summary>
    /// Tag=28
    /// The radius in meters around the plant location in which the home is considered present
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long? AutoawayRange {
      get { return autoawayRange_; }
      set {
        autoawayRange_ = value;
      }
    }

    /// <summary>Field number for the "AutoawayRange" field.</summary>
    public const int AutoawayRangeFieldNumber = 28;

    /// <summary>
    /// Optional int under tag 29*8+2 = 234; separate from Version, and null means the value was
    /// never set or received.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_gatewayPlantVersion_codec
        = pb::FieldCodec.ForStructWrapper<int>(234);
    private int? gatewayPlantVersion_;
    /// <summary>
    /// Tag=29
    /// The plant version from gateway.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? GatewayPlantVersion {
      get { return gatewayPlantVersion_; }
      set {
        gatewayPlantVersion_ = value;
      }
    }

    /// <summary>Field number for the "GatewayPlantVersion" field.</summary>
    public const int GatewayPlantVersionFieldNumber = 29;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PlantDetails);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(PlantDetails other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PlantId != other.PlantId) return false;
      if (Name != other.Name) return false;
      // Two nulls are equal, while a null and a set Timestamp with zero seconds are not, because
      // presence is part of the value.
      if (!object.Equals(LastSave, other.LastSave)) return false;
      if (ClientSerial != other.ClientSerial) return false;
      if (Version != other.Version) return false;
      if (Role != other.Role) return false;
      if (AccessPolicy != other.AccessPolicy) return false;
      if (!object.Equals(AccessFrom, other.AccessFrom)) return false;
      if (!object.Equals(AccessTo, other.AccessTo)) return false;
      if (HomeSettingsVersion != other.HomeSettingsVersion) return false;
      // Order counts: the same Keys in a different order make the messages unequal.
      if(!keys_.Equals(other.keys_)) return false;
      if(!yeslyDevices_.Equals(other.yeslyDevices_)) return false;
      if(!scenarios_.Equals(other.scenarios_)) return false;
      if(!virtualButtons_.Equals(other.virtualButtons_)) return false;
      if (!object.Equals(HomeSettings, other.HomeSettings)) return false;
      if(!blissDevices_.Equals(other.blissDevices_)) return false;
      if(!gateways_.Equals(other.gateways_)) return false;
      if(!keysToDelete_.Equals(other.keysToDelete_)) return false;
      // String == compares by value, and null equals only null, so an absent Address1 differs from
      // a present "".
      if (Address1 != other.Address1) return false;
      if (Address2 != other.Address2) return false;
      if (Zip != other.Zip) return false;
      if (City != other.City) return false;
      if (Country != other.Country) return false;
      // Compares raw bit patterns, so a NaN equals a NaN with identical bits and 0.0 differs from
      // -0.0, unlike the == operator.
      if (!pb::Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Lat, other.Lat)) return false;
      if (!pb::Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.Equals(Lng, other.Lng)) return false;
      if (Timezone != other.Timezone) return false;
      if (AutoawayEnabled != other.AutoawayEnabled) return false;
      if (AutoawayRange != other.AutoawayRange) return false;
      if (GatewayPlantVersion != other.GatewayPlantVersion) return false;
      // Unknown fields take part too, so two messages that differ only in unrecognized wire data
      // are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping "" stays consistent with Equals, since two empty strings are equal and both
      // contribute nothing.
      if (PlantId.Length != 0) hash ^= PlantId.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (lastSave_ != null) hash ^= LastSave.GetHashCode();
      if (ClientSerial != 0) hash ^= ClientSerial.GetHashCode();
      if (Version != 0) hash ^= Version.GetHashCode();
      if (Role.Length != 0) hash ^= Role.GetHashCode();
      if (AccessPolicy.Length != 0) hash ^= AccessPolicy.GetHashCode();
      if (accessFrom_ != null) hash ^= AccessFrom.GetHashCode();
      if (accessTo_ != null) hash ^= AccessTo.GetHashCode();
      if (HomeSettingsVersion != 0) hash ^= HomeSettingsVersion.GetHashCode();
      hash ^= keys_.GetHashCode();
      hash ^= yeslyDevices_.GetHashCode();
      hash ^= scenarios_.GetHashCode();
      hash ^= virtualButtons_.GetHashCode();
      if (homeSettings_ != null) hash ^= HomeSettings.GetHashCode();
      hash ^= blissDevices_.GetHashCode();
      hash ^= gateways_.GetHashCode();
      hash ^= keysToDelete_.GetHashCode();
      if (address1_ != null) hash ^= Address1.GetHashCode();
      if (address2_ != null) hash ^= Address2.GetHashCode();
      if (zip_ != null) hash ^= Zip.GetHashCode();
      if (city_ != null) hash ^= City.GetHashCode();
      if (country_ != null) hash ^= Country.GetHashCode();
      // Uses the bitwise comparer's hash so it agrees with the bitwise test in Equals.
      if (lat_ != null) hash ^= pb::Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Lat);
      if (lng_ != null) hash ^= pb::Collections.ProtobufEqualityComparers.BitwiseNullableDoubleEqualityComparer.GetHashCode(Lng);
      if (timezone_ != null) hash ^= Timezone.GetHashCode();
      // Only true contributes, matching the rule that false is never written.
      if (AutoawayEnabled != false) hash ^= AutoawayEnabled.GetHashCode();
      if (autoawayRange_ != null) hash ^= AutoawayRange.GetHashCode();
      if (gatewayPlantVersion_ != null) hash ^= GatewayPlantVersion.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (PlantId.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (1*8+2); the string follows as its byte length and
        // then its UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(PlantId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (lastSave_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(LastSave);
      }
      if (ClientSerial != 0) {
        // Tag 32 is field 4 with wire type 0 for varint (4*8+0); a negative int32 is written as a
        // ten-byte varint.
        output.WriteRawTag(32);
        output.WriteInt32(ClientSerial);
      }
      if (Version != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Version);
      }
      if (Role.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Role);
      }
      if (AccessPolicy.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(AccessPolicy);
      }
      if (accessFrom_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(AccessFrom);
      }
      if (accessTo_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(AccessTo);
      }
      if (HomeSettingsVersion != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(HomeSettingsVersion);
      }
      // Each element is written with its own tag; an empty list writes nothing.
      keys_.WriteTo(ref output, _repeated_keys_codec);
      yeslyDevices_.WriteTo(ref output, _repeated_yeslyDevices_codec);
      scenarios_.WriteTo(ref output, _repeated_scenarios_codec);
      virtualButtons_.WriteTo(ref output, _repeated_virtualButtons_codec);
      if (homeSettings_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(HomeSettings);
      }
      blissDevices_.WriteTo(ref output, _repeated_blissDevices_codec);
      gateways_.WriteTo(ref output, _repeated_gateways_codec);
      keysToDelete_.WriteTo(ref output, _repeated_keysToDelete_codec);
      if (address1_ != null) {
        // Writes tag 154 and then the string wrapped as its own small message, even when the
        // string is "".
        _single_address1_codec.WriteTagAndValue(ref output, Address1);
      }
      if (address2_ != null) {
        _single_address2_codec.WriteTagAndValue(ref output, Address2);
      }
      if (zip_ != null) {
        _single_zip_codec.WriteTagAndValue(ref output, Zip);
      }
      if (city_ != null) {
        _single_city_codec.WriteTagAndValue(ref output, City);
      }
      if (country_ != null) {
        _single_country_codec.WriteTagAndValue(ref output, Country);
      }
      if (lat_ != null) {
        _single_lat_codec.WriteTagAndValue(ref output, Lat);
      }
      if (lng_ != null) {
        _single_lng_codec.WriteTagAndValue(ref output, Lng);
      }
      if (timezone_ != null) {
        _single_timezone_codec.WriteTagAndValue(ref output, Timezone);
      }
      if (AutoawayEnabled != false) {
        // Field 27 as a varint gives tag 27*8 = 216, which needs two varint bytes: 216 with the
        // continuation bit set, then 1.
        output.WriteRawTag(216, 1);
        output.WriteBool(AutoawayEnabled);
      }
      if (autoawayRange_ != null) {
        _single_autoawayRange_codec.WriteTagAndValue(ref output, AutoawayRange);
      }
      if (gatewayPlantVersion_ != null) {
        _single_gatewayPlantVersion_codec.WriteTagAndValue(ref output, GatewayPlantVersion);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, after all known ones, in the order they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (PlantId.Length != 0) {
        // For PlantId "abc" this adds 1 tag byte + 1 length byte + 3 data bytes = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlantId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (lastSave_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastSave);
      }
      if (ClientSerial != 0) {
        // A ClientSerial of 300 needs two varint bytes, so this adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClientSerial);
      }
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (Role.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Role);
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
      if (HomeSettingsVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HomeSettingsVersion);
      }
      size += keys_.CalculateSize(_repeated_keys_codec);
      size += yeslyDevices_.CalculateSize(_repeated_yeslyDevices_codec);
      size += scenarios_.CalculateSize(_repeated_scenarios_codec);
      size += virtualButtons_.CalculateSize(_repeated_virtualButtons_codec);
      if (homeSettings_ != null) {
        // One byte for tag 122, which is 15*8+2 and still fits in seven bits, plus the nested
        // message's length prefix and body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HomeSettings);
      }
      size += blissDevices_.CalculateSize(_repeated_blissDevices_codec);
      size += gateways_.CalculateSize(_repeated_gateways_codec);
      size += keysToDelete_.CalculateSize(_repeated_keysToDelete_codec);
      if (address1_ != null) {
        // The codec counts the two-byte tag, the wrapper's length prefix and its inner field.
        size += _single_address1_codec.CalculateSizeWithTag(Address1);
      }
      if (address2_ != null) {
        size += _single_address2_codec.CalculateSizeWithTag(Address2);
      }
      if (zip_ != null) {
        size += _single_zip_codec.CalculateSizeWithTag(Zip);
      }
      if (city_ != null) {
        size += _single_city_codec.CalculateSizeWithTag(City);
      }
      if (country_ != null) {
        size += _single_country_codec.CalculateSizeWithTag(Country);
      }
      if (lat_ != null) {
        size += _single_lat_codec.CalculateSizeWithTag(Lat);
      }
      if (lng_ != null) {
        size += _single_lng_codec.CalculateSizeWithTag(Lng);
      }
      if (timezone_ != null) {
        size += _single_timezone_codec.CalculateSizeWithTag(Timezone);
      }
      if (AutoawayEnabled != false) {
        // Two tag bytes, as written above, plus one byte for true.
        size += 2 + 1;
      }
      if (autoawayRange_ != null) {
        size += _single_autoawayRange_codec.CalculateSizeWithTag(AutoawayRange);
      }
      if (gatewayPlantVersion_ != null) {
        size += _single_gatewayPlantVersion_codec.CalculateSizeWithTag(GatewayPlantVersion);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(PlantDetails other) {
      if (other == null) {
        return;
      }
      // So merging cannot clear a field: with this PlantId "p1" and other's "", PlantId stays
      // "p1".
      if (other.PlantId.Length != 0) {
        PlantId = other.PlantId;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.lastSave_ != null) {
        // Builds an empty Timestamp first so the nested merge has a target; an existing instance
        // is updated in place rather than replaced.
        if (lastSave_ == null) {
          LastSave = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        LastSave.MergeFrom(other.LastSave);
      }
      if (other.ClientSerial != 0) {
        ClientSerial = other.ClientSerial;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.Role.Length != 0) {
        Role = other.Role;
      }
      if (other.AccessPolicy.Length != 0) {
        AccessPolicy = other.AccessPolicy;
      }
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
      if (other.HomeSettingsVersion != 0) {
        HomeSettingsVersion = other.HomeSettingsVersion;
      }
      // Appends other's elements after the existing ones without checking for duplicates, so
      // merging the same message twice lists each key twice.
      keys_.Add(other.keys_);
      yeslyDevices_.Add(other.yeslyDevices_);
      scenarios_.Add(other.scenarios_);
      virtualButtons_.Add(other.virtualButtons_);
      if (other.homeSettings_ != null) {
        if (homeSettings_ == null) {
          HomeSettings = new global::PelraRio.Grpc.Common.Model.V1.HomeSettings();
        }
        HomeSettings.MergeFrom(other.HomeSettings);
      }
      blissDevices_.Add(other.blissDevices_);
      gateways_.Add(other.gateways_);
      keysToDelete_.Add(other.keysToDelete_);
      // A present wrapper in other fills a null one here, but a present "" does not overwrite an
      // existing value: with Address1 "Main" and other's "", the result keeps "Main"; with
      // Address1 null, it becomes "".
      if (other.address1_ != null) {
        if (address1_ == null || other.Address1 != "") {
          Address1 = other.Address1;
        }
      }
      if (other.address2_ != null) {
        if (address2_ == null || other.Address2 != "") {
          Address2 = other.Address2;
        }
      }
      if (other.zip_ != null) {
        if (zip_ == null || other.Zip != "") {
          Zip = other.Zip;
        }
      }
      if (other.city_ != null) {
        if (city_ == null || other.City != "") {
          City = other.City;
        }
      }
      if (other.country_ != null) {
        if (country_ == null || other.Country != "") {
          Country = other.Country;
        }
      }
      if (other.lat_ != null) {
        // Same rule for numbers: a present 0.0 only fills an absent Lat and never overwrites a set
        // one.
        if (lat_ == null || other.Lat != 0D) {
          Lat = other.Lat;
        }
      }
      if (other.lng_ != null) {
        if (lng_ == null || other.Lng != 0D) {
          Lng = other.Lng;
        }
      }
      if (other.timezone_ != null) {
        if (timezone_ == null || other.Timezone != "") {
          Timezone = other.Timezone;
        }
      }
      // Only true is copied, so a merge can turn AutoawayEnabled on but never off.
      if (other.AutoawayEnabled != false) {
        AutoawayEnabled = other.AutoawayEnabled;
      }
      if (other.autoawayRange_ != null) {
        if (autoawayRange_ == null || other.AutoawayRange != 0L) {
          AutoawayRange = other.AutoawayRange;
        }
      }
      if (other.gatewayPlantVersion_ != null) {
        if (gatewayPlantVersion_ == null || other.GatewayPlantVersion != 0) {
          GatewayPlantVersion = other.GatewayPlantVersion;
        }
      }
      // Combines both unknown field sets so nothing unrecognized in either message is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Keeps the field's raw bytes so that writing this message again passes them on
            // unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated scalar tag overwrites, so the last occurrence in the input wins.
            PlantId = input.ReadString();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            // A second occurrence of tag 26 merges into the Timestamp already read rather than
            // replacing it.
            if (lastSave_ == null) {
              LastSave = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastSave);
            break;
          }
          case 32: {
            ClientSerial = input.ReadInt32();
            break;
          }
          case 40: {
            Version = input.ReadInt32();
            break;
          }
          case 50: {
            Role = input.ReadString();
            break;
          }
          case 58: {
            AccessPolicy = input.ReadString();
            break;
          }
          case 66: {
            if (accessFrom_ == null) {
              AccessFrom = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(AccessFrom);
            break;
          }
          case 74: {
            if (accessTo_ == null) {
              AccessTo = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(AccessTo);
            break;
          }
          case 80: {
            HomeSettingsVersion = input.ReadInt32();
            break;
          }
          case 90: {
            // Each occurrence of tag 90 parses one Key and appends it, so entries accumulate
            // across the stream and onto any keys already in the list.
            keys_.AddEntriesFrom(ref input, _repeated_keys_codec);
            break;
          }
          case 98: {
            yeslyDevices_.AddEntriesFrom(ref input, _repeated_yeslyDevices_codec);
            break;
          }
          case 106: {
            scenarios_.AddEntriesFrom(ref input, _repeated_scenarios_codec);
            break;
          }
          case 114: {
            virtualButtons_.AddEntriesFrom(ref input, _repeated_virtualButtons_codec);
            break;
          }
          case 122: {
            if (homeSettings_ == null) {
              // Same in-place merge as the Timestamp fields when HomeSettings appears more than
              // once.
              HomeSettings = new global::PelraRio.Grpc.Common.Model.V1.HomeSettings();
            }
            input.ReadMessage(HomeSettings);
            break;
          }
          case 130: {
            blissDevices_.AddEntriesFrom(ref input, _repeated_blissDevices_codec);
            break;
          }
          case 138: {
            gateways_.AddEntriesFrom(ref input, _repeated_gateways_codec);
            break;
          }
          case 146: {
            keysToDelete_.AddEntriesFrom(ref input, _repeated_keysToDelete_codec);
            break;
          }
          case 154: {
            string value = _single_address1_codec.Read(ref input);
            // A decoded "" only fills an absent Address1; a value read earlier or already set is
            // kept.
            if (address1_ == null || value != "") {
              Address1 = value;
            }
            break;
          }
          case 162: {
            string value = _single_address2_codec.Read(ref input);
            if (address2_ == null || value != "") {
              Address2 = value;
            }
            break;
          }
          case 170: {
            string value = _single_zip_codec.Read(ref input);
            if (zip_ == null || value != "") {
              Zip = value;
            }
            break;
          }
          case 178: {
            string value = _single_city_codec.Read(ref input);
            if (city_ == null || value != "") {
              City = value;
            }
            break;
          }
          case 186: {
            string value = _single_country_codec.Read(ref input);
            if (country_ == null || value != "") {
              Country = value;
            }
            break;
          }
          case 194: {
            double? value = _single_lat_codec.Read(ref input);
            // A decoded 0.0 keeps any earlier latitude; any other value replaces it.
            if (lat_ == null || value != 0D) {
              Lat = value;
            }
            break;
          }
          case 202: {
            double? value = _single_lng_codec.Read(ref input);
            if (lng_ == null || value != 0D) {
              Lng = value;
            }
            break;
          }
          case 210: {
            string value = _single_timezone_codec.Read(ref input);
            if (timezone_ == null || value != "") {
              Timezone = value;
            }
            break;
          }
          case 216: {
            // Unlike the writer, which omits false, this applies an explicit false from the input
            // and can turn off a value that was true.
            AutoawayEnabled = input.ReadBool();
            break;
          }
          case 226: {
            long? value = _single_autoawayRange_codec.Read(ref input);
            if (autoawayRange_ == null || value != 0L) {
              AutoawayRange = value;
            }
            break;
          }
          case 234: {
            int? value = _single_gatewayPlantVersion_codec.Read(ref input);
            // A decoded 0 keeps an earlier non-null GatewayPlantVersion, the same rule as the
            // other wrapper cases.
            if (gatewayPlantVersion_ == null || value != 0) {
              GatewayPlantVersion = value;
            }
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
