-- The clean database that ships as Assets/clean.db (sqlite3 Assets/clean.db < clean.sql): the tables of the 006 model and its configuration row.
PRAGMA page_size = 1024;
CREATE TABLE "bliss_devices" (
    "plant_id" TEXT,
    "id" TEXT NOT NULL,
    "serial_number" TEXT NOT NULL,
    "name" TEXT,
    "last_hardware_update" TEXT,
    "last_update" TEXT,
    "is_pending_connection" INTEGER,
    "tz" TEXT,
    "tag" TEXT,
    "gateway_id" TEXT,
    "channel" TEXT,
    "secret" TEXT,
    "status" TEXT,
    "pin" TEXT,
    "settings" TEXT,
    "history" TEXT,
    "schedules" TEXT,
    "measures" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "bliss_devices_updates" (
    "plant_id" TEXT,
    "id" TEXT NOT NULL,
    "serial_number" TEXT,
    "name" TEXT,
    "last_hardware_update" TEXT,
    "last_update" TEXT,
    "is_pending_connection" INTEGER,
    "tz" TEXT,
    "tag" TEXT,
    "gateway_id" TEXT,
    "channel" TEXT,
    "secret" TEXT,
    "status" TEXT,
    "pin" TEXT,
    "settings" TEXT,
    "history" TEXT,
    "schedules" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "configuration" (
    "id" TEXT NOT NULL,
    "schema_version" INTEGER,
    "current_plant_id" TEXT,
    "user_id" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "devices" (
    "id" TEXT NOT NULL,
    "tag" TEXT,
    "plant_id" TEXT,
    "address" TEXT,
    "data" BLOB,
    "configuration" TEXT,
    "last_save" TEXT,
    "gateway_id" TEXT,
    "firmware_version" INTEGER NOT NULL,
    "flags" TEXT,
    "name" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "devices_updates" (
    "id" TEXT NOT NULL,
    "tag" TEXT,
    "plant_id" TEXT,
    "address" TEXT,
    "configuration" TEXT,
    "last_save" TEXT,
    "gateway_id" TEXT,
    "name" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "keys" (
    "id" TEXT NOT NULL,
    "type" TEXT,
    "device_id" TEXT,
    "device_button_id" TEXT,
    "virtual_button_id" TEXT,
    "scenario_id" TEXT,
    "secret" BLOB,
    "last_save" TEXT,
    "channel" INTEGER,
    "button" INTEGER,
    "index" INTEGER,
    PRIMARY KEY ("id")
);
CREATE TABLE "keys_counters" (
    "key_id" TEXT NOT NULL,
    "counter" INTEGER,
    PRIMARY KEY ("key_id")
);
CREATE TABLE "keys_updates" (
    "id" TEXT NOT NULL,
    "type" TEXT,
    "device_id" TEXT,
    "device_button_id" TEXT,
    "virtual_button_id" TEXT,
    "scenario_id" TEXT,
    "secret" BLOB,
    "last_save" TEXT,
    "channel" INTEGER,
    "button" INTEGER,
    "index" INTEGER,
    "action" TEXT NOT NULL,
    PRIMARY KEY ("id")
);
CREATE TABLE "plants" (
    "plant_id" TEXT NOT NULL,
    "name" TEXT,
    "last_save" TEXT,
    "client_serial" INTEGER,
    "is_active" INTEGER,
    "version" INTEGER,
    "role" TEXT,
    "access_policy" TEXT,
    "access_to" TEXT,
    "access_from" TEXT,
    "home_settings_version" INTEGER,
    "plant_update_version" INTEGER,
    "address_1" TEXT,
    "address_2" TEXT,
    "zip" TEXT,
    "city" TEXT,
    "country" TEXT,
    "lat" REAL,
    "lng" REAL,
    "autoway_enabled" INTEGER,
    "autoway_range" INTEGER,
    "timezone" TEXT,
    PRIMARY KEY ("plant_id")
);
CREATE TABLE "remotes" (
    "id" TEXT NOT NULL,
    "device_id" TEXT,
    "device_channel" INTEGER,
    "channels_count" INTEGER,
    "buttons_count" INTEGER,
    "virtual_button_id" TEXT,
    "bliss_device_id" TEXT,
    "name1" TEXT,
    "icon1" TEXT,
    "name2" TEXT,
    "icon2" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "remotes_updates" (
    "id" TEXT NOT NULL,
    "device_id" TEXT,
    "bliss_device_id" TEXT,
    "device_channel" INTEGER,
    "channels_count" INTEGER,
    "buttons_count" INTEGER,
    "name1" TEXT,
    "icon1" TEXT,
    "name2" TEXT,
    "icon2" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "rooms" (
    "id" TEXT NOT NULL,
    "plant_id" TEXT,
    "name" TEXT,
    "icon" TEXT,
    "color" TEXT,
    PRIMARY KEY ("id")
);
CREATE TABLE "rooms_remotes" (
    "remote_id" TEXT,
    "room_id" TEXT,
    PRIMARY KEY ("remote_id", "room_id")
);
CREATE TABLE "rooms_remotes_updates" (
    "remote_id" TEXT,
    "room_id" TEXT,
    PRIMARY KEY ("remote_id", "room_id")
);
CREATE TABLE "scenarios" (
    "id" TEXT NOT NULL,
    "device_id" TEXT,
    "type" TEXT,
    "name" TEXT,
    "configuration" TEXT,
    "last_save" TEXT,
    "index" INTEGER,
    PRIMARY KEY ("id")
);
CREATE TABLE "scenarios_updates" (
    "id" TEXT NOT NULL,
    "device_id" TEXT,
    "type" TEXT,
    "name" TEXT,
    "configuration" TEXT,
    "last_save" TEXT,
    "index" INTEGER,
    PRIMARY KEY ("id")
);
CREATE TABLE "virtual_buttons" (
    "id" TEXT NOT NULL,
    "plant_id" TEXT,
    "type" TEXT,
    "name" TEXT,
    "secret" BLOB,
    "last_save" TEXT,
    PRIMARY KEY ("id")
);
INSERT INTO "configuration" ("id", "schema_version") VALUES ('cd037332-55d4-4ab1-9ac5-d3ac669aeec8', 1);
