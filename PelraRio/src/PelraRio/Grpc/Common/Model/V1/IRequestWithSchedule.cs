/*
 * Validates a request's weekly schedule by converting it with ToBliss2Model and returning that
 * model's IsValid result.
 */
using GarlaVia;
using Google.Protobuf.Collections;

namespace PelraRio.Grpc.Common.Model.V1
{
    public interface IRequestWithSchedule
    {
        public RepeatedField<ScheduleDay> Days { get; }

        public bool IsValidSchedule()
        {
            return this.ToBliss2Model().IsValid();
        }
    }
}
