/*
 * Shows one meeting to signed-in users, and an unknown id gives the view a null model.
 */
using CRMExam.Database;
using System.Web.Mvc;

namespace CRMExam.Controllers
{
    [Authorize]
    public class MeetingController : Controller
    {
        private CRMExam1Entities db = new CRMExam1Entities();

        public ActionResult Details(int id)
        {
            return View(db.Meetings.Find(id));
        }
    }
}
