/*
 * Abstracts creating an LDPlayerService per window name, with a default model.
 */
using ClassLibraryApp.Services;

namespace ClassLibraryApp.Factorys;

public interface ILDPlayerServiceFactory
{
    LDPlayerService Create(string windowName, string model = "SM-G965N");
}
