/*
 * The two Action strings, ADD and REMOVE, that a KeyUpdate can carry.
 */
namespace SyteRel.Model 
{
    public class KeyUpdateAction 
    {
        public const string Add = "ADD";
        public const string Remove = "REMOVE";
    }
}
