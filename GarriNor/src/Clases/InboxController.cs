/*
 * Lists the inboxes available to the signed-in user, through the shared REST client.
 */
using GarriNor.ApiClient;
using GarriNor.Dtos.Inbox;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarriNor.Clases
{
    public class InboxController
    {
        private readonly IClientProvider clientProvider;

        public InboxController(IClientProvider clientProvider)
        {
            this.clientProvider = clientProvider;
        }

        public Task<List<InboxListResponseDto>> GetInboxListAsync()
        {
            // GetAsync throws on a failed status, so an empty list means the server returned no
            // inboxes.
            return clientProvider.GetAsync<List<InboxListResponseDto>>("api/inboxes");
        }
    }
}
