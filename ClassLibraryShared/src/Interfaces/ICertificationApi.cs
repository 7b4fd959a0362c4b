using System.Threading.Tasks;
using ClassLibraryShared.Models;
using Refit;

namespace ClassLibraryShared.Interfaces
{
    public interface ICertificationApi
    {
        [Get("/api/Certifications?game={game}&uuid={uuid}&cpuId={cpuId}")]
        Task<Certification> GetCertificationAsync(string game, string uuid, string cpuId);

        [Get("/api/Time")]
        Task<string> GetTimeAsync();
    }
}
