/*
 * Base for the data services. The data context is resolved from the provider at construction,
 * while the cache and mapper are resolved lazily on first use, so a service that never maps or
 * caches never resolves them. The provider is kept so subclasses can create other services from
 * it.
 */
using AutoMapper;
using Galdetia.Data.Context;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;

namespace Galdetia.Data.Services
{
    public abstract class BaseService
    {
        protected readonly IServiceProvider _serviceProvider;
        protected GaldetiaDataContext DataContext { get; private set; }
        private readonly Lazy<IMemoryCache> _cache;
        protected IMemoryCache Cache => _cache.Value;

        private readonly Lazy<IMapper> _mapper;
        protected IMapper Mapper => _mapper.Value;

        protected BaseService(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            // The as cast yields null instead of throwing if no matching context is registered.
            DataContext = serviceProvider.GetService(typeof(GaldetiaDataContext)) as GaldetiaDataContext;
            _cache = new Lazy<IMemoryCache>(() => (IMemoryCache)serviceProvider.GetService(typeof(IMemoryCache)));
            _mapper = new Lazy<IMapper>(() => (IMapper)serviceProvider.GetService(typeof(IMapper)));
        }

        /// <summary>
        /// Asks the database server for its clock with getdate(). Any exception falls back to the
        /// local machine time, including the NullReferenceException raised when no row comes back.
        /// </summary>
        public async Task<DateTime> GetDateTimeAsync()
        {
            try
            {
                PrimitiveDto<DateTime> result = await DataContext.BasicDateTimeDto
                    .FromSqlRaw("SELECT getdate() as Value")
                    .FirstOrDefaultAsync();

                return result.Value;
            }
            catch
            {
                return DateTime.Now;
            }
        }
    }
}
