/*
 * Defines the MySQL-backed Entity Framework context, which extends the ASP.NET Identity store with
 * CRM tables, and the entity classes mapped to those tables. Users, companies and invitations hang
 * off a customer through nullable CustomerId GUIDs, while meetings reach users through
 * AspNetUserMeeting link rows.
 */
namespace CRMExam.Database
{
    using Microsoft.AspNet.Identity.EntityFramework;
    using System;
    using System.Data.Entity;
    using System.Linq;

    [DbConfigurationType(typeof(MySql.Data.Entity.MySqlEFConfiguration))]
    public class CRMExam1Entities : IdentityDbContext<AspNetUser>
    {
        // db/crm.sql makes the tables.
        static CRMExam1Entities() { System.Data.Entity.Database.SetInitializer<CRMExam1Entities>(null); }
        /// <summary>
        /// Because the static constructor sets no initializer, Entity Framework never creates or
        /// changes the schema. The string names the connection string, and false skips the Identity
        /// version-one schema check.
        /// </summary>
        public CRMExam1Entities() : base("CRMExam1Entities", false) { }
        /// <summary>
        /// Exposes Identity's Users set under the table-style name.
        /// </summary>
        public IQueryable<AspNetUser> AspNetUsers => Users;
        public DbSet<InvitedUser> InvitedUsers { get; set; }
        public DbSet<AspNetUserMeeting> AspNetUserMeetings { get; set; }
        public DbSet<Meeting> Meetings { get; set; }
        public DbSet<Company> Companies { get; set; }
        public DbSet<Contact> Contacts { get; set; }
    }

    public class AspNetUser : IdentityUser
    {
        /// <summary>
        /// Null means the user belongs to no customer, and the Customer navigation is resolved
        /// through this key.
        /// </summary>
        public Guid? CustomerId { get; set; }
        public virtual Customer Customer { get; set; }
    }

    public class Customer
    {
        public Guid Id { get; set; }
        public string PictureLogoUrl { get; set; }
        public string PictureBackgroundUrl { get; set; }
    }

    public class InvitedUser
    {
        public Guid Id { get; set; }
        public Guid? CustomerId { get; set; }
    }

    /// <summary>
    /// Links one Identity user, by its string key, to one meeting, by its integer key.
    /// </summary>
    public class AspNetUserMeeting
    {
        public int Id { get; set; }
        public string AspNetUserId { get; set; }
        public int MeetingId { get; set; }
        public virtual Meeting Meeting { get; set; }
    }

    public class Meeting
    {
        public int Id { get; set; }
        public string Subject { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    public class Company
    {
        public Guid Id { get; set; }
        public Guid? CustomerId { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string StreetName { get; set; }
    }

    public class Contact
    {
        public Guid Id { get; set; }
        public string AspNetUsersId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string MobilePhone { get; set; }
        public string WorkPhone { get; set; }
        public string Picture { get; set; }
        /// <summary>
        /// Image bytes kept next to the Picture string, both mapped as columns.
        /// </summary>
        public byte[] PictureBytes { get; set; }
    }

    public class UserInvitation
    {
        public string Message { get; set; }
        public string Url { get; set; }
    }
}
