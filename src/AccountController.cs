/*
 * Handles cookie sign-in, sign-out and registration on ASP.NET Identity, using one UserManager
 * backed by the Entity Framework context. Login and Register both end in the shared SignIn helper,
 * which turns the stored user into a cookie identity for the OWIN authentication manager. Register
 * is posted from the invitation form and returns to that form when it fails.
 */
using CRMExam.Database;
using CRMExam.Models;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using System.Web;
using System.Web.Mvc;

namespace CRMExam.Controllers
{
    public class AccountController : Controller
    {
        private UserManager<AspNetUser> manager = new UserManager<AspNetUser>(new UserStore<AspNetUser>(new CRMExam1Entities()));

        public ActionResult Login()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Login(string email, string password, string returnUrl)
        {
            // Find returns null both for an unknown email and for a wrong password, so the message
            // does not say which one failed.
            var user = manager.Find(email, password);
            if (user == null)
            {
                ViewBag.Message = "Wrong e-mail or password.";
                return View();
            }
            SignIn(user);
            // A non-local or empty returnUrl falls back to the site root.
            return Redirect(Url.IsLocalUrl(returnUrl) ? returnUrl : "/");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult LogOff()
        {
            HttpContext.GetOwinContext().Authentication.SignOut();
            return RedirectToAction("Login");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Register(RegisterViewModel model)
        {
            var user = new AspNetUser { UserName = model.Email, Email = model.Email, CustomerId = model.CustomerId };
            // A password mismatch short-circuits before Create, so no user row is written.
            var result = model.Password == model.ConfirmPassword ? manager.Create(user, model.Password) : IdentityResult.Failed("The passwords do not match.");
            if (!result.Succeeded)
            {
                ViewBag.Message = string.Join(" ", result.Errors);
                return View("../InviteUser/Invite", model);
            }
            SignIn(user);
            return Redirect("/");
        }

        private void SignIn(AspNetUser user)
        {
            HttpContext.GetOwinContext().Authentication.SignIn(manager.CreateIdentity(user, DefaultAuthenticationTypes.ApplicationCookie));
        }
    }
}
