namespace PelraRio.Grpc.Common.Model.V1
{
    // The flags of PlantStatusResponse.StatusType: what a plant notification carries.
    [System.Flags]
    public enum NotificationStatusType
    {
        None = 0,
        GatewayConnections = 1,
        PlantUpdate = 2,
        YeslyUpdate = 4,
        BlissNetworkUpdate = 8,
        NotificationCompleted = 16
    }
}
