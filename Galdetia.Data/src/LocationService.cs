/*
 * Holds only the constructor, which passes the service provider to the base class; there are no
 * queries here.
 */
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using AutoMapper;
using Microsoft.EntityFrameworkCore.Internal;
using Galdetia.Common.DTO;
using AutoMapper.QueryableExtensions;

namespace Galdetia.Data.Services
{
    public class LocationService : BaseService
    {
        public LocationService(IServiceProvider serviceProvider) : base(serviceProvider) { }


    }
}
