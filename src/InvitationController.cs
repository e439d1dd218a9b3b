/*
 * Issues registration invitations: a GET whose id equals the configured invitation password stores
 * a new Guid as an invited user. It then returns a message and a link built from the host setting,
 * the Invite path and that Guid.
 */
using CRMExam.Database;
using System;
using System.Configuration;
using System.Web.Http;

namespace CRMExam.Controllers
{
    public class InvitationController : ApiController
    {
        public IHttpActionResult Get(string id)
        {
            if (id == ConfigurationManager.AppSettings["InvitationPassword"])
            {
                try
                {
                    Guid guid = Guid.NewGuid();
                    using (CRMExam1Entities db = new CRMExam1Entities())
                    {
                        db.InvitedUsers.Add(new InvitedUser() { Id = guid });
                        // The row is saved before the link is built, so a returned link always
                        // names a Guid that Invite can find.
                        db.SaveChanges();
                    }

                    var invite = new UserInvitation()
                    {
                        Message = "We welcome you to register as a new user, just paste the link url into a browser",
                        Url = ConfigurationManager.AppSettings["HostServer"] + "/InviteUser/Invite/" + guid
                    };
                    return Ok(invite);
                }
                catch (Exception)
                {
                    // Any failure, including a failed save, becomes a bare 500 with no detail.
                    return InternalServerError();
                }
            }
            else
            {
                // A wrong id answers 404, not 401.
                return NotFound();
            }
        }
    }
}
