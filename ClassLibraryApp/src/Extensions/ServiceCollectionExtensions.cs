/*
 * Registers a Refit-generated ITaskAssignmentApi client whose HttpClient takes its base address
 * and ApiKey header from AppSettings.
 */
using ClassLibraryApp;

using ClassLibraryShared.Interfaces;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Refit;

namespace ClassLibraryApp.Extensions;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// 註冊 TaskAssignment API 客戶端（實作在 ClassLibraryApp 專案）
    /// </summary>
    public static IServiceCollection AddTaskAssignmentApi(
        this IServiceCollection services)
    {
        // 註冊 Refit 客戶端，HttpClient 生命週期由工廠託管
        services
            .AddRefitClient<ITaskAssignmentApi>()
            .ConfigureHttpClient((sp, c) =>
            {
                // Settings are read inside the callback, so they are resolved when the factory
                // builds a client rather than at registration. A missing or blank BaseUrl throws
                // at that point, not at startup.
                var setting = sp.GetRequiredService<IOptions<AppSettings>>().Value;

                if (string.IsNullOrWhiteSpace(setting.BaseUrl))
                    throw new InvalidOperationException("BaseUrl is not configured in AppSettings.");

                c.BaseAddress = new Uri(setting.BaseUrl);
                c.DefaultRequestHeaders.Add("ApiKey", setting.ApiKey);
            });
        return services;
    }
}
