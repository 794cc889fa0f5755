namespace PelraRio.Grpc.Client
{
    // Asks the notification channel to switch to a plant; not an RPC message, ClientBase writes it as a ChangePlant request.
    public class ConnectToPlantRequest
    {
        public string PlantId { get; set; }
    }
}
