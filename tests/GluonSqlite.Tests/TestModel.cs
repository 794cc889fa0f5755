/*
 * Declares the entities that the SQLite tests store, and the model that maps them to tables.
 * ConfigureEntities returns the model itself, so TempDatabase can pass it straight into a factory.
 */
using System;
using System.Net;
using Gluon.Model;

namespace GluonSqlite.Tests
{
    public class Plant
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int? RoomCount { get; set; }
        public double? Lat { get; set; }
        public bool? IsActive { get; set; }
    }

    public class AdapterValues
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
        public decimal? Discount { get; set; }
        public TimeSpan Duration { get; set; }
        public TimeSpan? Timeout { get; set; }
        public IPAddress Address { get; set; }
        public string[] Tags { get; set; }
        public int[] Numbers { get; set; }
        public long[] Ids { get; set; }
    }

    public class TestModel : ModelBuilder
    {
        public TestModel ConfigureEntities()
        {
            // Plant maps each of its properties to a snake_case column explicitly, except Lat,
            // which gets no explicit mapping.
            ConfigureEntity<Plant>(builder =>
            {
                builder.BackendName("plants");
                builder.PrimaryKey(e => e.Id);
                builder.Property(e => e.Id).BackendName("id").Required(true);
                builder.Property(e => e.Name).BackendName("name");
                builder.Property(e => e.RoomCount).BackendName("room_count");
                builder.Property(e => e.IsActive).BackendName("is_active");
            });
            ConfigureEntity<AdapterValues>(builder =>
            {
                // Only the table name and the key are set, so the AdapterValues properties take
                // whatever defaults the builder applies.
                builder.BackendName("adapter_values");
                builder.PrimaryKey(e => e.Id);
            });
            return this;
        }
    }
}
