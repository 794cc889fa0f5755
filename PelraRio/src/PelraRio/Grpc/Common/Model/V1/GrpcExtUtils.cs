/*
 * Delete and rename plant requests are checked only for the presence of client info and plant
 * versions, not for their contents.
 */
namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class DeletePlantRequest : IPlantRequest
    {
        public bool IsValid()
        {
            return ClientInfo != null &&
                PlantVersions != null;
        }
    }

    public sealed partial class RenamePlantRequest : IPlantRequest
    {
        public bool IsValid()
        {
            // A rename also fails when the new name is empty or only whitespace.
            return ClientInfo != null &&
                PlantVersions != null &&
                !string.IsNullOrWhiteSpace(PlantName);
        }
    }
}
