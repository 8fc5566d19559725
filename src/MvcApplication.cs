/*
 * Configures URL routing for the marketplace web application on top of a shared application base
 * class. RegisterRoutes adds the base routes first, then keeps handler and applet resource URLs
 * out of routing, then sets the default page and registers many areas. Several areas get an entry
 * for one controller, with its own namespace, ahead of their area-wide entry. A hand-mapped
 * Directory route tagged with its area comes last. ASP.NET routes are tried in the order they are
 * added, so the order of these calls decides which entry handles a URL.
 */
using System.Web.Mvc;
using System.Web.Routing;
using Fenlalio.CommonLibrary.MvcBase;

namespace AlneDex.Web.Marketplace
{
    public class MvcApplication : AlneDexApplicationBase
    {
        /// <summary>
        /// Tells the shared base class that this host is the marketplace application; what that
        /// changes is decided in the base.
        /// </summary>
        protected override bool IsMarketplaceApplication { get { return true; } }
        protected override void RegisterRoutes(RouteCollection routes)
        {
            // Called first so the base routes are checked before every route added below.
            base.RegisterRoutes(routes);
            // Requests for .axd handler resources bypass MVC routing and go to their registered
            // handlers.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // These three upload applet files are left out of routing so the server can deliver
            // them as they are, not route them to a controller.
            routes.IgnoreRoute("Areas/Documents/Views/DocumentUpload/UploadApplet.jar");
            routes.IgnoreRoute("Areas/Documents/Views/DocumentUpload/pbar-black.css");
            routes.IgnoreRoute("Areas/Documents/Views/DocumentUpload/UploadApplet.jnlp");

            RegisterDefaultPage(routes, "Common", "WorkArea", "Index", "AlneDex.Mvc.Marketplace.Common.Controllers");
            // A call that names one controller comes before the same area's area-wide call, so
            // that controller's entry is tried first; moving it below could change which entry
            // handles its URLs.
            RegisterArea(routes, "Administration", "TermsOfUseVersionDisplay", "AlneDex.Mvc.Marketplace.Administration.Controllers");
            RegisterArea(routes, "Administration");
            RegisterArea(routes, "Businessunits");
            RegisterArea(routes, "Globalsearch", "GlobalSearch", "AlneDex.Mvc.Marketplace.Globalsearch.Controllers");
            RegisterArea(routes, "Credits");
            RegisterArea(routes, "Prototype");
            RegisterArea(routes, "Users", "UserAccessDetail", "AlneDex.Mvc.Marketplace.Users.Controllers");
            RegisterArea(routes, "Users");
            // This controller namespace is in the Community tree rather than Marketplace, so
            // controller lookup for this entry searches there.
            RegisterArea(routes, "Operations", "PublicOperationEdit", "AlneDex.Mvc.Community.Operations.Controllers");
            RegisterArea(routes, "Operations");
            RegisterArea(routes, "Companies", "CompanyRegister", "AlneDex.Mvc.Marketplace.Companies.Controllers");
            RegisterArea(routes, "Companies");
            RegisterArea(routes, "Archive");
            RegisterArea(routes, "Documents");
            RegisterArea(routes, "Alerts");
            RegisterArea(routes, "AdministrativeDocuments");
            RegisterArea(routes, "SignatureDetail");
            RegisterArea(routes, "Categories");
            RegisterArea(routes, "Referencedata");
            RegisterArea(routes, "Tendering", "ContractNoticeManagement", "AlneDex.BLTemplate.Mvc.Tendering.Controllers");
            RegisterArea(routes, "Tendering");
            RegisterArea(routes, "TenderingSupport");
            RegisterArea(routes, "Vortalreceiver");
            RegisterArea(routes, "References");
            RegisterArea(routes, "Test");
            RegisterArea(routes, "Reporting");
            RegisterArea(routes, "Statistics");
            RegisterArea(routes, "Authorization");
            RegisterArea(routes, "Crm");
            RegisterArea(routes, "Catalogs");
            RegisterArea(routes, "Logging");
            RegisterArea(routes, "ImportExport");
            RegisterArea(routes, "Getstarted");
            // The named argument sets only the controller namespace, and points it at the shared
            // library instead of the application's own controllers.
            RegisterArea(routes, "Querybuilder", controllerNamespace: "Fenlalio.CommonLibrary.MvcBase.Querybuilder.Controllers");
            RegisterArea(routes, "ProcedureRuntime");
            RegisterArea(routes, "AppProfiles");
            RegisterArea(routes, "Messages");
            RegisterArea(routes, "BatchInput");
            RegisterArea(routes, "Events");
            RegisterArea(routes, "Office");
            RegisterArea(routes, "Pot");
            RegisterArea(routes, "ProcedureTeams");
            RegisterArea(routes, "Workflow");
            RegisterArea(routes, "Businesscards", controllerNamespace: "Fenlalio.CommonLibrary.MvcBase.Businesscards.Controllers");
            RegisterArea(routes, "PlatformAlerts");
            RegisterArea(routes, "Resources");
            RegisterArea(routes, "SimpleQuestionnaire");
            RegisterArea(routes, "Eauctions");

            // Common has no area-wide call here, so only these listed controllers get Common area
            // entries.
            RegisterArea(routes, "Common", "ConfigurationManagement", "AlneDex.Mvc.Marketplace.Common.Controllers");
            RegisterArea(routes, "Common", "PrivateArea");
            RegisterArea(routes, "Common", "ContentItemManagement", "Fenlalio.CommonLibrary.MvcBase.Common.Controllers");
            RegisterArea(routes, "Common", "ContentItemEdit", "Fenlalio.CommonLibrary.MvcBase.Common.Controllers");
            RegisterArea(routes, "Common", "LocationEdit", "Fenlalio.CommonLibrary.MvcBase.Common.Controllers");
            RegisterArea(routes, "Common", "LocationSelectView", "Fenlalio.CommonLibrary.MvcBase.Common.Controllers");

            // Mapped by hand. With the defaults, "Directory" alone resolves to Home/Default and
            // objectid may be left out; controllers are looked up only in the given namespace.
            Route directoryRoute = routes.MapRoute(
                "Directory1",
                "Directory/{controller}/{action}/{objectid}",
                new { controller = "Home", action = "Default", objectid = UrlParameter.Optional },
                new[] { "AlneDex.Mvc.Community.Directory.Controllers" });
            // Setting the area data token makes MVC treat matches of this route as the Directory
            // area when it finds views and builds URLs.
            directoryRoute.DataTokens["area"] = "Directory";
        }
    }
}
