/*
 * Registers services and builds the request pipeline. ConfigureServices adds controllers, an
 * in-memory distributed cache, three named CORS policies and a Swagger document. Configure adds
 * the developer exception page in Development and serves the Swagger JSON in every environment,
 * but the Swagger UI only in Development or Staging. It then routes requests to controllers.
 */
using System;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.OpenApi.Models;
using POCDistance.Controllers;
using POCDistance.Models;
using POCDistance.Service;

namespace POCDistance
{
    public class Startup
    {
        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddDistributedMemoryCache();
            services.AddControllers();
            
            // Only SiteCors allows any origin, header and method, and lets browsers cache
            // preflight results for 2520 seconds (42 minutes). MyCors and CoreCors are built with
            // nothing allowed.
            services.AddCors(options =>
            {
                options.AddPolicy(SecurityPolicy.SiteCorsPolicy, builder => builder
                .AllowAnyHeader()
                .AllowAnyMethod()
                .AllowAnyOrigin()
                .SetPreflightMaxAge(TimeSpan.FromSeconds(2520))
                .Build());

                options.AddPolicy("MyCors", builder => builder
                .Build()
                );

                options.AddPolicy(SecurityPolicy.CoreCorsPolicy, builder => builder
                .Build()
                );   
            });

            services.AddSwaggerGen(c => {        
                c.SwaggerDoc("v1", new OpenApiInfo { Title = "PocDistance", Version = "v1", Description= "Esse serviço irá Consultar uma localização por zip code e Calcular a distância em milhas entre dois zip codes." });            

                // Declares an HTTP bearer scheme on the Authorization header. No security
                // requirement is attached, and Configure adds no authentication middleware, so the
                // definition only describes the header in the generated document.
                c.AddSecurityDefinition("ApiKey", new OpenApiSecurityScheme
                {
                    In = ParameterLocation.Header,
                    Description = "Bearer JWT",
                    Name = "Authorization",
                    Type = SecuritySchemeType.Http,
                    BearerFormat = "JWT",
                    Scheme = "Bearer"
                });

            });
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            app.UseSwagger();

            if (env.IsDevelopment() || env.IsStaging())
            {
                // The endpoint path must match the document name "v1" registered by SwaggerDoc
                // above.
                app.UseSwaggerUI(c => { c.SwaggerEndpoint("/swagger/v1/swagger.json", "PocDistance v1"); });
            }
            
            app.UseRouting();
            // UseCors sits between UseRouting and UseEndpoints so endpoint metadata is available.
            // MyCors is the default, but the EnableCors attribute on DistanceController selects
            // SiteCors for its actions.
            app.UseCors("MyCors");

            app.UseEndpoints(endpoints => {
                endpoints.MapControllers();
            });
        }
    }
}
