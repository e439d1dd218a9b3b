namespace CRMExam.Helpers
{
    using System.Configuration;
    using System.Net.Configuration;
    using System.Net.Mail;
    using System.Web.Mvc;

    public static class Mail
    {
        // Mono's SmtpClient does not read the delivery settings itself, so they are copied from Web.config.
        public static void SendMail(MailMessage message)
        {
            var smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (var client = new SmtpClient { DeliveryMethod = smtp.DeliveryMethod, PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation })
            {
                client.Send(message);
            }
        }
    }

    public static class AlertExtensions
    {
        // The layout shows the message once, on the page the result leads to.
        public static ActionResult Success(this ActionResult result, string message)
        {
            return new AlertResult { Result = result, Message = message };
        }

        private class AlertResult : ActionResult
        {
            public ActionResult Result;
            public string Message;

            public override void ExecuteResult(ControllerContext context)
            {
                context.Controller.TempData["Success"] = Message;
                Result.ExecuteResult(context);
            }
        }
    }
}
