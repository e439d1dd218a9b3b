/*
 * Lists, creates and edits the contacts owned by the signed-in user. Every query matches the
 * contact's AspNetUsersId against the current identity id, and Create stamps new contacts with
 * that id, so each action works only on the user's own contacts. Edits load the stored contact,
 * copy the form fields onto it and save.
 */
using CRMExam.Database;
using CRMExam.Models;
using Microsoft.AspNet.Identity;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace CRMExam.Controllers
{
    [Authorize]
    public class ContactsController : Controller
    {
        private CRMExam1Entities db = new CRMExam1Entities();

        public ActionResult Show()
        {
            var currentUserId = User.Identity.GetUserId();
            // This deferred projection includes both picture fields and is enumerated by the view.
            var result = db.Contacts.Where(c => c.AspNetUsersId == currentUserId)
                .Select(x => new ShowContactViewModel
                {
                    Id = x.Id,
                    Email = x.Email,
                    MobilePhone = x.MobilePhone,
                    Name = x.Name,
                    WorkPhone = x.WorkPhone,
                    Picture = x.Picture,
                    PictureBytes = x.PictureBytes

                });
            return View(result);
        }

        public ActionResult Create()
        {
            var model = new CreateContactsViewModel();

            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Create(CreateContactsViewModel model)
        {

            var currentUserId = User.Identity.GetUserId();
            // A fresh GUID becomes the key. Only name and email come from the form, so the phone
            // and picture fields are left unassigned.
            var newContact = new Contact {
                Id = Guid.NewGuid(),
                AspNetUsersId = currentUserId,
                Name = model.Name,
                Email = model.Email
            };

            db.Contacts.Add(newContact);
            db.SaveChanges();
            // After saving, the user returns to an empty create form rather than the list.
            return RedirectToAction("Create");
        }

        public ActionResult Edit(Guid guid)
        {
            var currentUserId = User.Identity.GetUserId();
            // First throws when no contact matches both the id and the owner, so another user's id
            // produces an exception instead of a view. Id is not projected.
            var result = db.Contacts.Where(c => c.Id == guid && c.AspNetUsersId == currentUserId)
                .Select(x => new ShowContactViewModel
                {
                    Name = x.Name,
                    Email = x.Email,
                    MobilePhone = x.MobilePhone,
                    WorkPhone = x.WorkPhone
                }).First();
            return View(result);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(Guid guid, ShowContactViewModel model)
        {
            var currentUserId = User.Identity.GetUserId();
            // This is the same owner check as the GET. Only name, email and the two phone numbers
            // are overwritten.
            var result = db.Contacts.First(c => c.Id == guid && c.AspNetUsersId == currentUserId);
            result.Name = model.Name;
            result.Email = model.Email;
            result.MobilePhone = model.MobilePhone;
            result.WorkPhone = model.WorkPhone;
            db.SaveChanges();
            return RedirectToAction("Show");
        }
    }
}
