using Microsoft.AspNet.SignalR;

namespace CRMExam.Controllers
{
    [Authorize]
    public class ChatHub : Hub
    {
        public void Send(string message)
        {
            Clients.All.addMessage(Context.User.Identity.Name, message);
        }
    }
}
