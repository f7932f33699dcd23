using System.IO;
using AutoMapper;
using Galdetia.Api;
using Galdetia.Data.Context;
using Galdetia.Data.Mappings;
using Galdetia.Data.Sqlite;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

// The server the handheld calls: each request gets its own data context, and the routes build the
// data services over the request's services.
var builder = WebApplication.CreateBuilder(args);

// "Database" names the SQLite file, relative to the content root unless it is a full path.
builder.Services.AddDbContext<GaldetiaDataContext>((services, options) => options.UseGaldetiaSqlite(
    Path.Combine(services.GetRequiredService<IWebHostEnvironment>().ContentRootPath, services.GetRequiredService<IConfiguration>()["Database"])));
builder.Services.AddSingleton<IMapper>(new MapperConfiguration(cfg => cfg.AddProfile<DraradorMappingProfile>()).CreateMapper());
builder.Services.AddMemoryCache();
builder.Services.AddControllers(options =>
    {
        options.Filters.Add<TokenFilter>();
        options.Filters.Add<ApiErrorFilter>();
    })
    // The app reads and writes the DTOs' member names as declared.
    .AddJsonOptions(options => options.JsonSerializerOptions.PropertyNamingPolicy = null);

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    var context = scope.ServiceProvider.GetRequiredService<GaldetiaDataContext>();
    GaldetiaDataContext.EnsureSchema(context);
    context.Database.CreateViewTriggers();
}

app.MapControllers();
app.Run();
