/*
 * Returns whichever plant identifier the request's PlantSelector oneof holds, id or name, as a
 * single string.
 */
namespace PelraRio.Grpc.Common.Model.V1
{
    public static class IRequestWithPlantSelectorExtensions
    {
        public static string GetPlantIdentifier(this IRequestWithPlantSelector plantSelector)
        {
            // An unset selector yields an empty string rather than an error, so callers must
            // reject empty results themselves.
            return plantSelector.Plant.PlantIdentifierCase switch
            {
                PlantSelector.PlantIdentifierOneofCase.PlantId => plantSelector.Plant.PlantId,
                PlantSelector.PlantIdentifierOneofCase.PlantName => plantSelector.Plant.PlantName,
                _ => string.Empty
            };
        }
    }
}
