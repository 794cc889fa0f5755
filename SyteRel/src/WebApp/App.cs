/*
 * Sets up the web app in two steps. ConfigureAppServices registers the handlers, helper services
 * and option sections with dependency injection. RegisterAppHandlers then binds handler types to
 * string names on the web message dispatcher. Each type passed to AddHandler is also registered in
 * ConfigureAppServices, so the dispatcher's handlers come from the container. PlantStore is shared
 * under two interfaces.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using Google.Protobuf.Collections;
using Grpc.Net.Client;

using Velravo.WebApp;
using Velravo.WebApp.WebMessage;

using GarlaVia.Device;
using GarlaVia.Topic;

using PelraRio.Grpc.Common;
using PelraRio.Grpc.Client.Cloud;

using GarlaVia.Mobile.Dto;

namespace SyteRel.WebApp
{
    public static class App
    {
        public static void ConfigureAppServices(IServiceCollection services, IConfiguration configuration)
        {   
            // Runs before any registration, so this setup is already done when the container later
            // builds services.
            MapsterConfiguration.Configure();

            // Order within this method does not change how services resolve, except that a later
            // registration of the same service type wins.
            services.AddSingleton<AuthenticationService>();
            services.AddSingleton<AuthenticationHandler>();
            // The handler's options are bound from the configuration section named
            // AuthenticationService, not a section named after the handler.
            services.Configure<AuthenticationHandlerOptions>(configuration.GetSection("AuthenticationService"));
            
            services.AddSingleton<DeviceCommandHandler>();                     
            services.AddSingleton<PlantHandler>();
            services.AddSingleton<PlatformHandler>();
            
            services.AddSingleton<YeslyDeviceConfigurationHandler>();
            services.AddSingleton<GatewayConfigurationHandler>();
            services.AddSingleton<Bliss1ConfigurationHandler>();
            services.AddSingleton<Bliss2ConfigurationHandler>();

            services.AddSingleton<BluetoothQueue>();
            services.AddSingleton<BluetoothHandler>();
            services.AddSingleton<PlantCustomizationHandler>();
            services.AddSingleton<QrCodeHandler>();
            services.AddSingleton<ButtonCommandReceiver>();
            services.AddSingleton<ShareHandler>();
            services.AddSingleton<LinkHandler>();
            services.AddSingleton<BlissHistoryHandler>();
            services.AddSingleton<Bliss2CommandsHandler>();
            services.AddSingleton<YeslyActionManager>();
            services.AddSingleton<BlissActionManager>();

            services.AddSingleton<BluetoothAdvSetGenerator>();

            services.AddSingleton<GrpcService>();
            
            // Scoped rather than singleton, so each DI scope gets its own instance; one resolved
            // from the root provider lives as long as the provider.
            services.AddScoped<BluetoothDeviceScanner>();
            services.AddScoped<FirmwareHandler>();
            services.AddScoped<BlissCommandsHandler>();

            services.AddSingleton<WifiQrCodeService>();         
            // GrpcOptions are read from the Grpc section and are separate from the GrpcService
            // registration above.
            services.Configure<GrpcOptions>(configuration.GetSection("Grpc"));
            services.Configure<GatewayConfigurationOptions>(configuration.GetSection("Gateway"));
            services.Configure<Bliss1ConfigurationOptions>(configuration.GetSection("Bliss1"));
            services.AddSingleton<PlantDataCache>();
            services.AddSingleton<IPlantStore, PlantStore>();
            // IKeyStore is resolved through IPlantStore, so both interfaces return the one
            // PlantStore singleton instead of a second store.
            services.AddSingleton<GarlaVia.IKeyStore>(provider => provider.GetRequiredService<IPlantStore>());

            services.Configure<DatabaseOptions>(configuration.GetSection("Database"));
            // Database options come from the Database section; the accessor is a single shared
            // instance.
            services.AddSingleton<DatabaseContextAccessor>();
        }

        /// <summary>
        /// Adds every handler to the given builder and returns the chained result, so the caller
        /// can keep configuring it; each string is the name the dispatcher ties to that handler
        /// type.
        /// </summary>
        public static WebMessageDispatcherBuilder RegisterAppHandlers(WebMessageDispatcherBuilder builder)
		{
            return builder
                .AddHandler<DeviceCommandHandler>("command-handler")
                .AddHandler<PlantHandler>("plant-handler")
                .AddHandler<AuthenticationHandler>("authentication-handler")
                .AddHandler<PlatformHandler>("platform-handler")
                .AddHandler<PlantCustomizationHandler>("plant-customization-handler")
                .AddHandler<YeslyDeviceConfigurationHandler>("yesly-device-configuration-handler")
                .AddHandler<GatewayConfigurationHandler>("gateway-configuration-handler")
                .AddHandler<Bliss1ConfigurationHandler>("bliss1-configuration-handler")
                .AddHandler<Bliss2ConfigurationHandler>("bliss2-configuration-handler")
                .AddHandler<QrCodeHandler>("qrcode-handler")
                .AddHandler<BluetoothHandler>("bluetooth-handler")
                .AddHandler<ButtonCommandReceiver>("button-command-receiver")
                .AddHandler<LinkHandler>("link-handler")
                .AddHandler<ShareHandler>("share-handler")
                .AddHandler<BlissHistoryHandler>("bliss-history-handler")
                .AddHandler<Bliss2CommandsHandler>("bliss2-commands-handler")
                .AddHandler<FirmwareHandler>("firmware-handler")
                .AddHandler<BlissCommandsHandler>("bliss-commands-handler");
        }             
    }
}
