/*
 * Declares a Refit HTTP client contract for a task assignment service, which Refit turns into a
 * working client: per-game user queue operations (read, status, enqueue, batch, priority, clear,
 * suspend, resume), computer ping, listing and removal, error reporting, user events and updates,
 * and file upload. Each method maps to one request. Braced placeholders in a route are filled from
 * the parameter of the same name, and the cancellation token is passed through to the HTTP call.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ClassLibraryShared.Models;
using Refit;

namespace ClassLibraryShared.Interfaces
{
    public interface ITaskAssignmentApi
    {
        /// <summary>
        /// The game argument goes into the query string, not the path, so every queue route carries
        /// it as ?game= and Refit URL-encodes it.
        /// </summary>
        [Get("/api/Users/Queues?game={game}")]
        Task<Models.ApiResponse<UserQueueDto>> GetUserAsync(string game,CancellationToken cancellationToken = default);
    
        [Get("/api/Users/Queues/Status?game={game}")]
        Task<Models.ApiResponse<UserServiceStatus>> GetStatusAsync(string game,CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit's content serializer serializes the [Body] argument. Because nothing is returned,
        /// a non-success status shows up only as a thrown ApiException.
        /// </summary>
        [Post("/api/Users/Queues?game={game}")]
        Task PostEnqueueAsync(string game,[Body] UserQueueDto userQueue, CancellationToken cancellationToken = default);

        [Post("/api/Users/Queues/Batch?game={game}")]
        Task PostBatchAsync(string game,[Body] List<UserQueueDto> userQueues, CancellationToken cancellationToken = default);

        [Post("/api/Users/Queues/Priority?game={game}")]
        Task PostPriorityAsync(string game,[Body] List<UserQueueDto> userQueues, CancellationToken cancellationToken = default);
        
        [Delete("/api/Users/Queues/All?game={game}")]
        Task DeleteAllAsync(string game, CancellationToken cancellationToken = default);

        [Put("/api/Users/Queues/Suspend?game={game}")]
        Task PutSuspendAsync(string game, CancellationToken cancellationToken = default);

        [Put("/api/Users/Queues/UnSuspend?game={game}")]
        Task PutUnSuspendAsync(string game, CancellationToken cancellationToken = default);

        [Post("/api/Computers/{code}/ping")]
        Task PingAsync(string code, CancellationToken cancellationToken = default);
        
        [Get("/api/Computers")]
        Task<Models.ApiResponse<List<Computer>>> GetComputersAsync(CancellationToken cancellationToken = default);
        
        [Delete("/api/Computers/{code}")]
        Task DeleteComputerAsync(string code, CancellationToken cancellationToken = default);

        [Post("/api/Errors")]
        Task PostErrorAsync([Body] string error, CancellationToken cancellationToken = default);

        [Post("/api/Users/{id}/Event")]
        Task PostUserEventAsync(int id, [Body] EventAction action, CancellationToken cancellationToken = default);

        [Patch("/api/Users/{id}")]
        Task<Models.ApiResponse<object>> PatchUserAsync(int id, [Body] UpdateUserRequest request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sent as multipart form data, with the stream under the form field name file as set by
        /// AliasAs.
        /// </summary>
        [Multipart]
        [Post("/api/Files/upload")]
        Task<Models.ApiResponse<string>> UploadFileAsync([AliasAs("file")] StreamPart file,CancellationToken cancellationToken = default);
    }
}
