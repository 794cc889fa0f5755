/*
 * Hands out a DatabaseContext resolved from its own dependency-injection scope and replaces it
 * whenever the connection is missing, broken or closed. It also offers a one-at-a-time lock that
 * callers take and give back around their database work.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;
using Gluon;
using Microsoft.Extensions.DependencyInjection;

namespace SyteRel
{
    public class DatabaseContextAccessor
    {
        public DatabaseContext Context
        {
            get
            {
                // A connection closed through CloseConnection also counts here, so the next access
                // builds a fresh scope and context instead of reopening the old one.
                if(_context == null || _context.Connection.State == System.Data.ConnectionState.Broken || _context.Connection.State == System.Data.ConnectionState.Closed)
                {
                    // Disposing the previous scope before creating the next one releases the
                    // services that scope owns.
                    currentScope?.Dispose();
                    currentScope = serviceProvider.CreateScope();
                    _context = currentScope.ServiceProvider.GetRequiredService<DatabaseContext>();
                }
                return _context;
            }
        }

        public async Task Lock(CancellationToken cancellationToken)
        {
            await semaphore.WaitAsync(cancellationToken);
        }

        public void Release()
        {
            semaphore.Release();
        }

        public void CloseConnection()
        {
            _context?.Connection.Close();
        }

        private DatabaseContext _context;
        private IServiceScope currentScope;
        private readonly IServiceProvider serviceProvider;
        /// <summary>
        /// Holds a single slot, so every Lock must be matched by one Release; the Context getter
        /// does not take the lock itself.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        public DatabaseContextAccessor(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }
    }
}
