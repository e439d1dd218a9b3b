/*
 * Serves the calendar page and a JSON feed of the meetings linked to the signed-in user. GetEvents
 * loads the user's meeting links, follows each link to its Meeting and turns every meeting into a
 * calendar event with a details URL. Both actions require an authenticated user.
 */
using CRMExam.Database;
using CRMExam.MVCBase.Models;
using Microsoft.AspNet.Identity;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace CRMExam.Controllers
{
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

            var currentUserId = User.Identity.GetUserId();
            // Only link rows whose user id matches the signed-in user are loaded, and ToList runs
            // the query before any link's Meeting is read.
            var userMeetings = db.AspNetUserMeetings.Where(m => m.AspNetUserId == currentUserId).ToList();
            var meetings = new List<Meeting>();

            foreach (var userMeeting in userMeetings)
            {
                meetings.Add(userMeeting.Meeting);
            }
            
            foreach (var meeting in meetings)
            {
                // The title starts with a newline before the subject, and start and end use each
                // time's default string form.
                var calendarEvent = new CalendarViewModel
                {
                    id = meeting.Id.ToString(),
                    title = "\n" + meeting.Subject,
                    start = meeting.StartTime.ToString(),
                    end = meeting.EndTime.ToString(),
                    allDay = false,
                    url = "/Meeting/Details/" + meeting.Id
                };
                events.Add(calendarEvent);
            }


            // AllowGet is required because a JsonResult otherwise refuses GET requests.
            return Json(events, JsonRequestBehavior.AllowGet);
        }
    }
}
