/*
 * Holds an actuator Index and rejects, with an ApplicationException from Validate, any value
 * outside 0 to 3; ToString renders it as text.
 */
namespace GarlaVia
{
    using System;

    public class Device1321As12B2ActuatorConfiguration
    {
        public int Index { get; set; }

        public override string ToString()
        {
            return String.Format("Index={0}.", Index);
        }

        public void Validate()
        {
            if (Index < 0 || Index > 3)
            {
                throw new ApplicationException(String.Format("Index has to be between 0 and 3. Index={0}.", Index));
            }
        }
    }
}
