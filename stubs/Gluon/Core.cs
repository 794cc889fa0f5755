// Stand-in for the Gluon ORM core (a library of the maker that no registry serves): the Gluon.Core namespace the model files import.
namespace Gluon.Core
{
    internal static class CoreNamespace
    {
    }
}
