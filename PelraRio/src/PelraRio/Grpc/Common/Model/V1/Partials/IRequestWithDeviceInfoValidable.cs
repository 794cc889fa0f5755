/*
 * Joins the device-info request contract with the validation contract.
 */
namespace PelraRio.Grpc.Common.Model.V1
{
    public interface IRequestWithDeviceInfoValidable : IRequestWithDeviceInfo, IRequestValidable { }
}
