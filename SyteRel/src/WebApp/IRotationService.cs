/*
 * Turns the screen to the mode named by a string and returns a bool.
 */
namespace SyteRel.WebApp
{
    public interface IRotationService
    {
        bool RotateScreen(string rotationMode);
    }
}
