/*
 * Shows and edits the company record tied to the signed-in user's customer. Each action finds the
 * current user by identity id and then filters companies by that user's CustomerId. Show lists
 * every match, while both Details actions use only the first one. The POST copies the form fields
 * onto that entity, saves, and redirects to the GET Details with the posted Id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CRMExam.Models;
using CRMExam.Database;
using Microsoft.AspNet.Identity;
using CRMExam.Helpers;

namespace CRMExam.Controllers
{
    [Authorize]
    public class CompanyController : Controller
    {
        private CRMExam1Entities db = new CRMExam1Entities();
        public ActionResult Show()
        {
            var currentUserId = User.Identity.GetUserId();
            var currentUser = db.AspNetUsers.FirstOrDefault(u => u.Id == currentUserId);
            // The projection stays a deferred query and runs when the view enumerates it.
            var result = db.Companies.Where(c => c.CustomerId == currentUser.CustomerId).Select(x => new CompanyViewModel
            {
                Id = x.Id,
                Email = x.Email,
                CustomerId = x.CustomerId,
                Name = x.Name,
                City = x.City,
                Country = x.Country,
                ZipCode = x.ZipCode,
                Phone = x.Phone,
                StreetName = x.StreetName

            });
            return View(result);
        }

        public ActionResult Details(Guid id)
        {
            string message = "";
            // The confirmation text is set only when the id is the empty GUID. The id plays no
            // other part, because the company is chosen by customer.
            if (id == Guid.Empty)
            {
                message = "Your changes have been updated!";
            }
            var currentUserId = User.Identity.GetUserId();
            var currentUser = db.AspNetUsers.FirstOrDefault(u => u.Id == currentUserId);
            var company = new CompanyViewModel();            
            // Takes the first company for the customer. The route id does not choose which company
            // is shown.
            var result = db.Companies.FirstOrDefault(c => c.CustomerId == currentUser.CustomerId);
            company.Id = result.Id;
            company.Email = result.Email;
            company.Country = result.Country;
            company.City = result.City;
            company.Name = result.Name;
            company.Phone = result.Phone;
            company.StreetName = result.StreetName;
            company.ZipCode = result.ZipCode;

            company.Message = message;
            return View(company);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Details(CompanyViewModel model)
        {
            var currentUserId = User.Identity.GetUserId();
            var currentUser = db.AspNetUsers.FirstOrDefault(u => u.Id == currentUserId);
            // The record is found through the user's customer rather than model.Id, so the posted
            // Id only shapes the redirect.
            var result = db.Companies.FirstOrDefault(c=>c.CustomerId == currentUser.CustomerId);
            // Id and CustomerId are not copied from the form. Only these seven contact fields
            // change.
            result.Email = model.Email;
            result.Country = model.Country;
            result.City = model.City;
            result.Name = model.Name;
            result.Phone = model.Phone;
            result.StreetName = model.StreetName;
            result.ZipCode = model.ZipCode;
            
              // Saving before the redirect means the next GET reads the updated values.
              db.SaveChanges();
              return RedirectToAction("Details", new { id = model.Id }).Success("Huge success!");
            
            
        }
    }
}
