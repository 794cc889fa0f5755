/*
 * Provides device and app information for the platform services, mostly from Xamarin.Essentials.
 * It also keeps a client id per installation in secure storage through ISecretsStore. Platform
 * subclasses supply the version, language, timezone, UI-thread dispatch, screen, browser and
 * preference members. The Action form of RunOnUiThread is routed through the subclass's generic
 * form. MimeSupport maps a file extension to a MIME type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using Xamarin.Essentials;

namespace Velravo.WebApp
{
    public interface IPlatformService
    {
        string ApplicationName { get; }
        string ApplicationVersion { get; }
        string ApplicationBuild { get; }
        string PlatformVendor { get; }
        string PlatformModel { get; }
        string PlatformOs { get; }
        string PlatformOsVersion { get; }
        string PlatformLanguage { get; }
        string PlatformTimezone { get; }

        Task<string> GetClientId(CancellationToken cancellationToken);
        Task RunOnUiThread(Action action);
        Task<T> RunOnUiThread<T>(Func<T> func);
        Task SetKeepScreenOn(bool keepOn);
        Task OpenUrlInBrowser(string url);
        string GetPreference(string key);
        void SetPreference(string key, string value);
    }

    /// <summary>
    /// T only sets the logger category.
    /// </summary>
    public abstract class PlatformServiceBase<T> : IPlatformService
    {
        /// <summary>
        /// Secure-storage key of the client id; changing it gives existing installs a new id.
        /// </summary>
        private const string ClientIdKey = "client-id";

        protected readonly ISecretsStore SecretsStore;
        protected readonly ILogger<T> Logger;

        protected PlatformServiceBase(ISecretsStore secretsStore, ILogger<T> logger)
        {
            SecretsStore = secretsStore ?? throw new ArgumentNullException(nameof(secretsStore));
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public virtual string ApplicationName => AppInfo.Name;
        public abstract string ApplicationVersion { get; }
        public abstract string ApplicationBuild { get; }
        public virtual string PlatformVendor => DeviceInfo.Manufacturer;
        public virtual string PlatformModel => DeviceInfo.Model;
        public virtual string PlatformOs => DeviceInfo.Platform;
        public virtual string PlatformOsVersion => DeviceInfo.VersionString;
        public abstract string PlatformLanguage { get; }
        public abstract string PlatformTimezone { get; }

        // A GUID made on first use and kept in the secrets store, so the installation keeps one id.
        public async Task<string> GetClientId(CancellationToken cancellationToken)
        {
            var clientId = await SecretsStore.GetAsync(ClientIdKey);
            // Null means no id is stored yet. The new GUID is saved before it is returned, so
            // later calls read the same value.
            if (clientId == null)
            {
                clientId = Guid.NewGuid().ToString();
                await SecretsStore.SetAsync(ClientIdKey, clientId);
            }
            return clientId;
        }

        /// <summary>
        /// Wraps the action in a function that returns a dummy true, so one abstract implementation
        /// serves both overloads.
        /// </summary>
        public Task RunOnUiThread(Action action)
        {
            return RunOnUiThread(() =>
            {
                action();
                return true;
            });
        }

        public abstract Task<TResult> RunOnUiThread<TResult>(Func<TResult> func);
        public abstract Task SetKeepScreenOn(bool keepOn);
        public abstract Task OpenUrlInBrowser(string url);
        public abstract string GetPreference(string key);
        public abstract void SetPreference(string key, string value);
    }

    public interface ISecretsStore
    {
        Task<string> GetAsync(string key);
        Task SetAsync(string key, string value);
    }

    public class SecretsStore : ISecretsStore
    {
        /// <summary>
        /// Thin pass-through to Xamarin.Essentials SecureStorage, which keeps values encrypted on
        /// the device.
        /// </summary>
        public Task<string> GetAsync(string key) => SecureStorage.GetAsync(key);

        public Task SetAsync(string key, string value) => SecureStorage.SetAsync(key, value);
    }

    public static class MimeSupport
    {
        public static string GetMimeTypeFromExtension(string extension)
        {
            // Null when the extension is not known.
            return MimeTypes.TryGetMimeType(extension, out var mimeType) ? mimeType : null;
        }
    }
}
