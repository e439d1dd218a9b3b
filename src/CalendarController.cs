using CRMExam.Database;
using CRMExam.MVCBase.Models;
using Microsoft.AspNet.Identity;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace CRMExam.Controllers
{
    /// <summary>
    /// Every action requires a signed-in user, since each one reads that user's id.
    /// </summary>
    [Authorize]
    public class CalendarController : Controller
    {
        CRMExam1Entities db = new CRMExam1Entities();
        public ActionResult Activities()
        {
            return View();
        }

        public JsonResult GetEvents()
        {
            List<CalendarViewModel> events = new List<CalendarViewModel>();

            var currentUser = User.Identity.GetUserId();
            // Only meetings joined to the current user through AspNetUserMeetings are returned.
            var aspnetusermeetings = db.AspNetUserMeetings.Where(m => m.AspNetUserId == currentUser).ToList();
            var meetings = new List<Meeting>();

            foreach (var uid in aspnetusermeetings)
            {
                meetings.Add(uid.Meeting);
            }
            
            foreach (var meeting in meetings)
            {
                var events2 = new CalendarViewModel
                {
                    id = meeting.Id.ToString(),
                    title = "\n" + meeting.Subject,
                    start = meeting.StartTime.ToString(),
                    end = meeting.EndTime.ToString(),
                    allDay = false,
                    url = "/Meeting/Details/" + meeting.Id.ToString()
                };
                events.Add(events2);
            }


            var rows = events.ToArray();
            // MVC refuses JSON on GET unless AllowGet is given.
            return Json(rows, JsonRequestBehavior.AllowGet);
        }
    }
}
