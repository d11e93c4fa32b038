/*
 * Swashbuckle operation filter that marks secured actions in the generated OpenAPI document.
 * Unless the action method itself carries AllowAnonymous, it collects Authorize attributes from
 * the controller and the action. If any exist, it adds 401 and 403 responses and a requirement on
 * the oauth2 scheme that lists the roles as scopes.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Dalririo.Quiosque.Api.Filters
{
    public class SecurityRequirementsOperationFilter : IOperationFilter
    {
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            var allowAnonymousAttribute = context.MethodInfo.GetCustomAttribute<AllowAnonymousAttribute>();
            // Only the method is checked, so AllowAnonymous on a controller class would not skip
            // this filter.
            if (allowAnonymousAttribute != null)
            {
                return;
            }

            var authorizeAttributes = GetControllerAndActionAttributes<AuthorizeAttribute>(context);

            if (authorizeAttributes.Any())
            {
                // An action that already declares 401 or 403 keeps its own response.
                operation.Responses.TryAdd("401", new OpenApiResponse { Description = "Unauthorized" });
                operation.Responses.TryAdd("403", new OpenApiResponse { Description = "Forbidden" });

                var oAuthScheme = new OpenApiSecurityScheme
                {
                    Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = "oauth2" }
                };

                // Assignment replaces any security requirements set earlier on the operation.
                operation.Security = new List<OpenApiSecurityRequirement>
                {
                    new OpenApiSecurityRequirement
                    {
                        // Roles are split on commas with no trimming or deduplication: Roles
                        // "Admin,User" gives Admin and User, null gives nothing, and a role on
                        // both class and method is listed twice.
                        [oAuthScheme] = authorizeAttributes
                        .SelectMany(a => (a.Roles ?? string.Empty).Split(",", System.StringSplitOptions.RemoveEmptyEntries)).ToList()
                    }
                };
            }
        }

        private static IEnumerable<T> GetControllerAndActionAttributes<T>(OperationFilterContext context)
            where T : System.Attribute
        {
            var fromClass = context.MethodInfo.DeclaringType.GetTypeInfo().GetCustomAttributes<T>();
            var fromMethod = context.MethodInfo.GetCustomAttributes<T>();

            var attributes = new List<T>(fromClass);
            attributes.AddRange(fromMethod);

            return attributes;
        }
    }
}
