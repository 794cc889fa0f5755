/*
 * Base application class that builds the dependency container at startup and tracks the latest
 * activity. OnCreate loads settings from a JSON asset named by the subclass and registers the
 * Android platform, secrets, channel and handler singletons. It then lets the subclass add its own
 * services and only after that builds ServiceProvider. Lifecycle callbacks replace the static
 * Current whenever an activity is created, started or resumed.
 */
using System;
using System.Net.Http;

using Android.OS;
using Android.App;
using Android.Runtime;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Velravo.WebApp.WebMessage;

namespace Velravo.WebApp
{
    public abstract class MainApplication
        : Application
        , Application.IActivityLifecycleCallbacks
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            RegisterActivityLifecycleCallbacks(this);

            var services = new ServiceCollection();
            var config = LoadConfiguration();

            // Registered as a ready-made instance, so every consumer shares this one accessor.
            services.AddSingleton(new AndroidActivityAccessor());
            services.AddSingleton<IPlatformService, AndroidPlatformService>();
            services.AddSingleton<ISecretsStore, SecretsStore>();
            services.AddSingleton<IWebChannel<HostMessageData, WebMessageData>, AndroidWebChannel>();
            services.AddSingleton<AndroidPlatformHandler>();

            // Runs after the defaults, so a subclass registration for the same service type wins
            // when a single instance is resolved.
            ConfigureServices(services, config);

            ServiceProvider = services.BuildServiceProvider();
        }

        public override void OnTerminate()
        {
            base.OnTerminate();

            UnregisterActivityLifecycleCallbacks(this);
        }

        public static MainApplicationContext Current { get; private set; }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // The previous MainActivity is carried forward so that opening another activity does
            // not lose it.
            Current = new MainApplicationContext(this, activity, Current?.MainActivity);
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
            Current = new MainApplicationContext(this, activity, Current?.MainActivity);
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            Current = new MainApplicationContext(this, activity, Current?.MainActivity);
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        /// <summary>
        /// Null until OnCreate has finished.
        /// </summary>
        public IServiceProvider ServiceProvider { get; private set; }

        public abstract void ConfigureServices(IServiceCollection services, IConfiguration configuration);

        protected IConfiguration LoadConfiguration()
        {
            // Reads the JSON file from the app's bundled assets, not from the file system.
            return new ConfigurationBuilder()
                .SetFileProvider(new AndroidAssetsFileProvider())
                .AddJsonFile(AppsettingsFile)
                .Build();
        }

        protected abstract string AppsettingsFile { get; }
    }
}
