/*
 * Serves the registration page reached through an invitation link: the Guid in the URL is looked
 * up among invited users and, if found, fills the registration view model with that Guid and its
 * customer id.
 */
using CRMExam.Database;
using CRMExam.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace CRMExam.Controllers
{
    public class InviteUserController : Controller
    {
        [AllowAnonymous]
        public ActionResult Invite(Guid id)
        {
            RegisterViewModel model = new RegisterViewModel();
            using (var db = new CRMExam1Entities())
            {
                var user = db.InvitedUsers.FirstOrDefault(i => i.Id == id);
                // An unknown Guid never shows the form; the request is redirected off the site.
                if (user != null)
                {
                    model.Guid = id;
                    model.CustomerId = user.CustomerId;
                    return View(model);
                }
                else
                    return Redirect("http://www.google.com");
            }
        }
    }
}
