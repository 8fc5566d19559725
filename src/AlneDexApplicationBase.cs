/*
 * Builds the MVC area routes when the application starts. Application_Start passes the global
 * route table to the overridable RegisterRoutes, which calls the two helpers: one maps the site
 * root to a fixed controller and action, and the other maps area URLs to a controller namespace.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Fenlalio.CommonLibrary.MvcBase
{
    public abstract class AlneDexApplicationBase : HttpApplication
    {
        protected abstract bool IsMarketplaceApplication { get; }

        public void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }

        protected virtual void RegisterRoutes(RouteCollection routes)
        {
        }

        protected void RegisterDefaultPage(RouteCollection routes, string area, string controller, string action, string controllerNamespace)
        {
            // The empty URL pattern matches only the application root.
            new AreaRegistrationContext(area, routes).MapRoute("DefaultPage", "", new { controller = controller, action = action }, new[] { controllerNamespace });
        }

        protected void RegisterArea(RouteCollection routes, string area, string controllerName = null, string controllerNamespace = null)
        {
            if (controllerNamespace == null)
            {
                // For example, with the marketplace flag true and area "Credits", this gives
                // "AlneDex.Mvc.Marketplace.Credits.Controllers".
                controllerNamespace = (IsMarketplaceApplication ? "AlneDex.Mvc.Marketplace." : "AlneDex.Mvc.Community.") + area + ".Controllers";
            }
            // The name keeps each registration of an area distinct; the route table refuses a repeated name.
            Route route = new AreaRegistrationContext(area, routes).MapRoute(
                area + "_" + controllerName,
                area + "/" + (controllerName ?? "{controller}") + "/{action}/{objectid}",
                new { action = "Index", objectid = UrlParameter.Optional },
                new[] { controllerNamespace });
            if (controllerName != null)
            {
                // With a fixed name, such as "Companies/CompanyRegister/{action}/{objectid}", the
                // URL has no {controller} segment, so this default is the only place the
                // controller value comes from.
                route.Defaults["controller"] = controllerName;
            }
        }
    }
}
