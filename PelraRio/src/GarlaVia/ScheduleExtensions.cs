using System.Linq;
using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extensions methods for <see cref="IRequestWithSchedule"/>.
    /// </summary>
    public static class ScheduleExtensions
    {
        /// <summary>
        /// Converts a <see cref="IRequestWithSchedule"/> to a Bliss2 model <see cref="Bliss2AutomaticSchedule"/>.
        /// </summary>
        /// <param name="setSchedule">Schedule.</param>
        /// <param name="name">
        /// The name. It is applied to the schedule only when it is not null.
        /// </param>
        /// <returns></returns>
        public static Bliss2AutomaticSchedule ToBliss2Model(this IRequestWithSchedule setSchedule, string name = null)
        {
            var schedule = new Bliss2AutomaticSchedule {
                Days = setSchedule.Days.Select(day => new Bliss2AutomaticScheduleDay {
                    Day = day.Day, SetPoints = day.SetPoints.Select(s => new Bliss2AutomaticScheduleSetPoint {
                        Hour = s.Hour,
                        Minute = s.Minute,
                        SetPoint = s.SetPoint.ToModel()
                    }).ToArray()
                }).ToArray()
            };

            if (name != null) {
                schedule.Name = name;
            }

            return schedule;
        }

        /// <summary>
        /// Converts a <see cref="IRequestWithSchedule"/> to a Bliss1 model <see cref="BlissAutomaticSchedule"/>.
        /// </summary>
        /// <param name="setSchedule">Schedule.</param>
        /// <param name="name">
        /// The name. It is applied to the schedule only when it is not null.
        /// </param>
        /// <returns></returns>
        public static BlissAutomaticSchedule ToBliss1Model(this IRequestWithSchedule setSchedule, string name = null)
        {
            var schedule = new BlissAutomaticSchedule {
                Days = setSchedule.Days.Select(day => new BlissAutomaticScheduleDay {
                    Day = day.Day, SetPoints = day.SetPoints.Select(s => new BlissAutomaticScheduleSetPoint {
                        Hour = s.Hour,
                        Minute = s.Minute,
                        SetPoint = s.SetPoint.TemperatureValue
                    }).ToArray()
                }).ToArray()
            };

            if (name != null) {
                schedule.Name = name;
            }

            return schedule;
        }
    }
}
