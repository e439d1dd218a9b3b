/*
 * Puts the signed-in user's customer background picture URL into a "branding" cookie that lasts
 * 365 days. It does this only when the current response does not already carry that cookie.
 */
namespace CRMExam.Controllers
{
    using CRMExam.Database;
    using Microsoft.AspNet.Identity;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    [Authorize]
    public class BrandingController : Controller
    {
        public ActionResult BackgroundPicture()
        {
            if (!(Response.Cookies.AllKeys.Contains("branding")))
            {
                using (var db = new CRMExam1Entities())
                {
                    var currentUserId = User.Identity.GetUserId();

                    var myCustomer = db.AspNetUsers.FirstOrDefault(u => u.Id == currentUserId).Customer;

                    var cookie = new HttpCookie("branding", myCustomer.PictureBackgroundUrl);
                    cookie.Expires = DateTime.Now.AddDays(365);
                    Response.Cookies.Add(cookie);


                }
            }

            // Returning null yields an empty result, so the action works only through the cookie
            // it adds.
            return null;
        }
    }
}
