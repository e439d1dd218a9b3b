/*
 * Holds the form and display models for companies, contacts, registration, a calendar feed and
 * chat. They are kept apart from the database entities so that views bind only the fields they
 * edit.
 */
namespace CRMExam.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Web.Mvc;

    public class AdministratorViewModels
    {
        public string Email { get; set; }
    }

    public class CompanyViewModel
    {
        /// <summary>
        /// ScaffoldColumn(false) keeps keys and status text out of scaffolded editor and display
        /// templates, while the values still travel with the model.
        /// </summary>
        [ScaffoldColumn(false)]
        public Guid Id { get; set; }
        [ScaffoldColumn(false)]
        public Guid? CustomerId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string StreetName { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        [ScaffoldColumn(false)]
        public string Message { get; set; }
    }

    public class ShowContactViewModel
    {
        [ScaffoldColumn(false)]
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string MobilePhone { get; set; }
        public string WorkPhone { get; set; }
        [ScaffoldColumn(false)]
        public string Picture { get; set; }
        [ScaffoldColumn(false)]
        public byte[] PictureBytes { get; set; }
    }

    public class CreateContactsViewModel
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    public class RegisterViewModel
    {
        /// <summary>
        /// Rendered as hidden inputs, the invitation Guid and CustomerId post back to Register
        /// together with the typed email and passwords.
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public Guid Guid { get; set; }
        [HiddenInput(DisplayValue = false)]
        public Guid? CustomerId { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Makes editor templates render a password box.
        /// </summary>
        [DataType(DataType.Password)]
        public string Password { get; set; }
        [DataType(DataType.Password)]
        public string ConfirmPassword { get; set; }
    }
}

namespace CRMExam.MVCBase.Models
{
    /// <summary>
    /// Lower-case property names serialize as they stand, giving the JSON keys id, title, start,
    /// end, allDay and url, and start and end are preformatted strings.
    /// </summary>
    public class CalendarViewModel
    {
        public string id { get; set; }
        public string title { get; set; }
        public string start { get; set; }
        public string end { get; set; }
        public bool allDay { get; set; }
        public string url { get; set; }
    }
}

namespace MVCExam.Models
{
    public class ChatModel
    {
        public string ConnectionId { get; set; }
        public string UserName { get; set; }
    }
}
