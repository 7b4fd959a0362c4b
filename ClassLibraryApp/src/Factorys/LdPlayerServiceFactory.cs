/*
 * Builds LDPlayerService instances from the window name, the model, shared AppSettings and a
 * logger typed for LDPlayerService.
 */
using ClassLibraryApp.Services;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace ClassLibraryApp.Factorys;

public class LdPlayerServiceFactory : ILDPlayerServiceFactory
{
    private readonly AppSettings _appSettings;
    private readonly ILoggerFactory _loggerFactory;

    public LdPlayerServiceFactory(
        IOptions<AppSettings> options,
        ILoggerFactory loggerFactory)
    {
        // Options are read once here, so every service this factory creates receives this same
        // settings instance.
        _appSettings = options.Value;
        _loggerFactory = loggerFactory;
    }

    public LDPlayerService Create(
        string windowName,
        string model = "SM-G965N")
    {
        return new LDPlayerService(
            windowName,
            model,
            _appSettings,
            _loggerFactory.CreateLogger<LDPlayerService>());
    }
}
