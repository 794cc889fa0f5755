/*
 * Declares operations to ensure, delete and clear the database, and builds a "Filename="
 * connection string from a path.
 */
namespace SyteRel
{
    public interface IPlatformStore
    {
        void EnsureDatabaseExists();
        void DeleteDatabase();
        void ClearDatabase();

        public static string GetDatabaseConnectionString(string databasePath)
        {
            return "Filename=" + databasePath;
        }
    }
}
