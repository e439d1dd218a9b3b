/*
 * Lets an Admin-role user invite someone by email. The GET action shows an empty form. The POST
 * action saves a new InvitedUser row, keyed by a fresh Guid, under the admin's own customer. It
 * then mails an HTML message that shows that customer's logo and links to a page ending in the
 * same Guid.
 */
namespace CRMExam.Controllers
{
    using CRMExam.Database;
    using CRMExam.Helpers;
    using CRMExam.Models;
    using Microsoft.AspNet.Identity;
    using System;
    using System.Configuration;
    using System.Data.Entity;
    using System.Linq;
    using System.Net.Mail;
    using System.Web.Mvc;

    [Authorize(Roles = "Admin")]
    public class AdministratorController : Controller
    {
        public ActionResult Admin()
        {
            AdministratorViewModels model = new AdministratorViewModels();
            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Admin(AdministratorViewModels model)
        {
            // The Guid is both the InvitedUser key and the last segment of the invite link, so a
            // followed link can be matched back to the saved row.
            Guid guid = Guid.NewGuid();
            var currentUserId = User.Identity.GetUserId();
            string customerLogoPicture = "";
            // The link is the HostServer app setting followed by /InviteUser/Invite/ and the Guid.
            var urlToPageForEnable = ConfigurationManager.AppSettings["HostServer"] + "/InviteUser/Invite/" + guid;

            using (var db = new CRMExam1Entities())
            {
                var user = db.AspNetUsers.FirstOrDefault(u => u.Id == currentUserId);
                customerLogoPicture = db.AspNetUsers.FirstOrDefault(u => u.Id == currentUserId).Customer.PictureLogoUrl;

                db.InvitedUsers.Add(new InvitedUser()
                {
                    Id = guid,
                    CustomerId = user.CustomerId
                });

                // The invitation is saved before the mail goes out, so the row already exists when
                // the link can first be used.
                db.SaveChanges();
            }

            string body = $"<div style='margin:20px'></br>" +
                            $"<img src={customerLogoPicture} width='100px'/>" +
                            $"</br></br>" +
                            $"<h2>WELCOME AS A CRM USER AT NORTHWIND</h2>" +
                            $"</br>" +
                            $"<p>Please use the link below...</p>" +
                            $"<a href={urlToPageForEnable}>Northwind CRM</a>" +
                            $"</div>";

            Mail.SendMail(new MailMessage("noreply@crm.example",
                model.Email, "We welcome you to register as a new user", body)
            {
                IsBodyHtml = true
            });

            // Redirecting after the POST returns the admin to a fresh, empty form.
            return RedirectToAction("Admin");
        }
    }
}
