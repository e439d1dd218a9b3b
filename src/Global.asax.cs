/*
 * Registers at startup the Web API route under api/ and the MVC route whose defaults lead to
 * Company/Show.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace CRMExam
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(config =>
            {
                config.Routes.MapHttpRoute("Api", "api/{controller}/{id}");
                // With the XML formatter removed, API responses are negotiated to JSON.
                config.Formatters.Remove(config.Formatters.XmlFormatter);
            });
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Company", action = "Show", id = UrlParameter.Optional });
        }
    }
}
