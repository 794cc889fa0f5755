namespace SyteRel
{
    public class DatabaseOptions
    {
        /// <summary>
        /// Gets or sets the clean database path.
        /// </summary>
        public string CleanDatabasePath { get; set; } = "";

        /// <summary>
        /// Gets or sets the actual database path.
        /// </summary>
        public string ActualDatabasePath { get; set; } = "";

        /// <summary>
        /// Gets or sets whether to reset the database.
        /// </summary>
        public bool ResetDatabase { get; set; }
    }

    public class GatewayConfigurationOptions
    {
        public string? MqttAddress { get; set; }
    }
}
