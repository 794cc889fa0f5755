/*
 * Builds the app's service container. It registers Android logging and HttpClient, the web-message
 * dispatcher with the app's handlers plus the Android platform handler, and the shared app
 * services. It then adds Android versions of the platform interfaces, three sign-in providers
 * bound to their configuration sections, and an SQLite database context created per scope.
 */
using System;

using Android.App;
using Android.Runtime;

using Gluon;
using Gluon.Sqlite;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Velravo.WebApp;
using Velravo.WebApp.WebMessage;

using SyteRel.Android;
using SyteRel.Model;
using SyteRel.WebApp;

namespace SyteRel
{
    [Application]
    public class MainApplication : Velravo.WebApp.MainApplication
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        protected override string AppsettingsFile => "appsettings.json";

        public override void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            services.AddLogging(builder => builder.AddAndroid("SyteRel"));
            services.AddHttpClient();

            services.AddSingleton<IMainActivityDelegate, MainActivityDelegate>();
            // The Android platform handler is added to the app's handlers under
            // PlatformHandlerBase.Id, so platform messages from the page reach it.
            services.AddSingleton(App.RegisterAppHandlers(new WebMessageDispatcherBuilder())
                .AddHandler<AndroidPlatformHandler>(PlatformHandlerBase.Id));
            services.AddSingleton<WebMessageManager>();

            App.ConfigureAppServices(services, configuration);

            services.AddSingleton<IPlatformStore, AndroidPlatformStore>();
            services.AddSingleton<IBluetoothServiceAccessor, BluetoothServiceAccessor>();
            services.AddSingleton<IQrCodeService, QrCodeService>();
            services.AddSingleton<IRotationService, RotationService>();

            services.Configure<AndroidTalvetorAuthenticationServiceOptions>(configuration.GetSection("AuthenticationService"));
            services.Configure<AndroidGoogleAuthenticationServiceOptions>(configuration.GetSection("GoogleAuthenticationService"));
            services.Configure<AndroidFacebookAuthenticationServiceOptions>(configuration.GetSection("FacebookAuthenticationService"));
            // The Talvetor service is one singleton registered under its own type and, through the
            // factory below, as an IAuthenticationService. TalvetorAuthenticationActivity resolves
            // the concrete type and AuthenticationService receives all three providers, yet both
            // reach the same instance.
            services.AddSingleton<AndroidTalvetorAuthenticationService>();
            services.AddSingleton<IAuthenticationService>(provider => provider.GetRequiredService<AndroidTalvetorAuthenticationService>());
            services.AddSingleton<IAuthenticationService, AndroidGoogleAuthenticationService>();
            services.AddSingleton<IAuthenticationService, AndroidFacebookAuthenticationService>();

            // The factory is a singleton built once from the configured DatabaseOptions path,
            // mapped to an on-device location by AndroidPlatformStore. Each scope then gets its
            // own DatabaseContext from it.
            services.AddSingleton(provider => new DatabaseContextFactory<DatabaseContext>(new SyteRelModel().ConfigureEntities())
                .UseSqlite(IPlatformStore.GetDatabaseConnectionString(
                    AndroidPlatformStore.GetDatabasePath(provider.GetRequiredService<IOptions<DatabaseOptions>>().Value.ActualDatabasePath))));
            services.AddScoped(provider => provider.GetRequiredService<DatabaseContextFactory<DatabaseContext>>().CreateContext());
        }
    }
}
