/*
 * Serves a chat partial view filled with the signed-in user's id and name. A SignalR hub relays
 * each sent message, with the sender's name, to all connected clients.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.SignalR;
using MVCExam.Models;
using System.Web.Mvc;

namespace CRMExam.Controllers
{
    public class ChatController : Controller
    {
        public ActionResult Chat()
        {
            ChatModel model = new ChatModel();
            model.ConnectionId = User.Identity.GetUserId();
            model.UserName = User.Identity.Name;



            return PartialView("_Chat", model);
        }
    }

    [Microsoft.AspNet.SignalR.Authorize]
    public class ChatHub : Hub
    {
        public void Send(string message)
        {
            Clients.All.addMessage(Context.User.Identity.Name, message);
        }
    }
}
