/*
 * Groups an input Index with two button settings; Validate checks the index range 0 to 3 and then
 * calls each button's own Validate, so both buttons must be set before validating.
 */
namespace GarlaVia
{
    using System;

    public class Device1YP2As12B2InputConfiguration
    {
        public int Index { get; set; }

        public Device1YP2As12B2InputButtonConfiguration Button1 { get; set; }

        public Device1YP2As12B2InputButtonConfiguration Button2 { get; set; }

        public override string ToString()
        {
            return String.Format("Index={0}, Button1=({1}), Button2=({2})", Index, Button1, Button2);
        }

        public void Validate()
        {
            if (Index < 0 || Index > 3)
            {
                throw new ApplicationException(String.Format("Index has to be between 0 and 3. Index={0}.", Index));
            }

            Button1.Validate();

            Button2.Validate();
        }
    }
}
