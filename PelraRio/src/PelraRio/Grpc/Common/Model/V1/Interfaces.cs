namespace PelraRio.Grpc.Common.Model.V1
{
    /// <summary>
    /// Describes an entity with <see cref="ClientInfo"/>.
    /// </summary>
    public interface IEntityWithClientInfo
    {
        /// <summary>
        /// Gets or sets the client info.
        /// </summary>
        ClientInfo ClientInfo { get; set; }
    }

    /// <summary>
    /// Provides method to determine whether an instance is valid or not.
    /// </summary>
    public interface IRequestValidable
    {
        /// <summary>
        /// Determines whether the current instance is valid or not.
        /// </summary>
        bool IsValid();

    }

    /// <summary>
    /// Provides methods and properties to check for a client plant version.
    /// </summary>
    /// <seealso cref="IEntityWithClientInfo" />
    /// <seealso cref="IRequestValidable" />
    public interface IPlantRequest : IEntityWithClientInfo, IRequestValidable
    {
        /// <summary>
        /// Gets the plant identifier.
        /// </summary>
        public string PlantId { get; }

        /// <summary>
        /// Gets the <see cref="PlantVersions" />.
        /// </summary>
        public PlantVersions PlantVersions { get; }
    }

    /// <summary>
    /// Provides methods and properties to check for a client plant version but also after updating
    /// some plant data which should be notified to other connected clients.
    /// </summary>
    /// <seealso cref="IEntityWithClientInfo" />
    /// <seealso cref="IRequestValidable" />
    public interface IPlantUpdateRequest : IPlantRequest, IEntityWithClientInfo, IRequestValidable
    {
        /// <summary>
        /// Is the current plant instance bluetooth applied.
        /// </summary>
        bool IsBluetoothApplied { get; }
    }

    /// <summary>
    /// Provides a method to extract a plant selector from a request.
    /// Note that, in this case, the <see cref="PlantSelector.Identifier" /> may be valid or not.
    /// It needs to be validated though the <see cref="GarlaVia.FieldValidator" />.
    /// </summary>
    public interface IRequestWithPlantSelector
    {
        /// <summary>
        /// Gets or sets the plant selector.
        /// </summary>
        /// <remarks>
        /// When a request interface is implemented by protocol buffer messages this property can save us the casting of something to a message.
        /// For example, it could be accessed when receiving a gRPC <see cref="IRequestWithPlantSelector" /> directly.
        /// </remarks>
        PlantSelector Plant { get; set; }
    }

    /// <summary>
    /// Provides the response code and reason member to denote a success or failure response.
    /// </summary>
    public interface IResponse
    {
        /// <summary>
        /// Gets or sets the request result.
        /// </summary>
        RequestResult RequestResult { get; set; }

        /// <summary>
        /// Gets or sets the fail reason.
        /// </summary>
        FailReason FailReason { get; set; }
    }
}
