/*
 * Checks how the application's route table resolves request paths and builds links. The tests
 * start the application once, then match fake request paths against the resulting routes. They
 * check the area, controller, action, object id and namespace tokens. They also check ignored
 * paths, paths that match no route, and the URL generated for a controller-specific route.
 */
using System.Collections.Specialized;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

namespace AlneDex.Web.Marketplace.Tests
{
    public class RouteTests
    {
        /// <summary>
        /// The static initializer runs start-up once for the class, because RouteTable.Routes is
        /// process-wide and mapping the same route names a second time would be refused.
        /// </summary>
        private static readonly RouteCollection Routes = Start();

        private static RouteCollection Start()
        {
            // Application_Start fills RouteTable.Routes, so the table is read only after this
            // call.
            new MvcApplication().Application_Start();
            return RouteTable.Routes;
        }

        private static RouteData Resolve(string path)
        {
            // Returns null when no route matches, which PathWithoutControllerMatchesNoRoute relies
            // on.
            return Routes.GetRouteData(new FakeContext(path));
        }

        [Theory]
        [InlineData("/", "Common", "WorkArea", "Index", "AlneDex.Mvc.Marketplace.Common.Controllers")]
        [InlineData("/Credits/Balance/Show/7", "Credits", "Balance", "Show", "AlneDex.Mvc.Marketplace.Credits.Controllers")]
        [InlineData("/Companies/CompanyRegister", "Companies", "CompanyRegister", "Index", "AlneDex.Mvc.Marketplace.Companies.Controllers")]
        [InlineData("/Tendering/ContractNoticeManagement/List", "Tendering", "ContractNoticeManagement", "List", "AlneDex.BLTemplate.Mvc.Tendering.Controllers")]
        [InlineData("/Querybuilder/Query/Run", "Querybuilder", "Query", "Run", "Fenlalio.CommonLibrary.MvcBase.Querybuilder.Controllers")]
        [InlineData("/Common/LocationEdit/Edit/4", "Common", "LocationEdit", "Edit", "Fenlalio.CommonLibrary.MvcBase.Common.Controllers")]
        [InlineData("/Common/PrivateArea", "Common", "PrivateArea", "Index", "AlneDex.Mvc.Marketplace.Common.Controllers")]
        [InlineData("/Operations/PublicOperationEdit/Edit/5", "Operations", "PublicOperationEdit", "Edit", "AlneDex.Mvc.Community.Operations.Controllers")]
        [InlineData("/Operations/OperationList", "Operations", "OperationList", "Index", "AlneDex.Mvc.Marketplace.Operations.Controllers")]
        [InlineData("/Directory", "Directory", "Home", "Default", "AlneDex.Mvc.Community.Directory.Controllers")]
        public void PathGoesToAreaControllerAndNamespace(string path, string area, string controller, string action, string controllerNamespace)
        {
            RouteData data = Resolve(path);
            Assert.Equal(area, data.DataTokens["area"]);
            Assert.Equal(controller, data.Values["controller"]);
            Assert.Equal(action, data.Values["action"]);
            // The namespace token is the array passed to MapRoute, so it is compared as a
            // one-element array.
            Assert.Equal(new[] { controllerNamespace }, data.DataTokens["Namespaces"]);
        }

        [Fact]
        public void AreaRouteTakesObjectIdAndNoNamespaceFallback()
        {
            RouteData data = Resolve("/Credits/Balance/Show/7");
            Assert.Equal("7", data.Values["objectid"]);
            // AreaRegistrationContext sets this token to false whenever namespaces are given, so
            // MVC searches for controllers only in the listed namespace.
            Assert.Equal(false, data.DataTokens["UseNamespaceFallback"]);
        }

        [Theory]
        [InlineData("/WebResource.axd")]
        [InlineData("/Areas/Documents/Views/DocumentUpload/UploadApplet.jar")]
        public void HandlerAndUploadAssetPathsAreIgnored(string path)
        {
            // Ignored routes match with a StopRoutingHandler, which returns the request to ASP.NET
            // instead of an MVC controller.
            Assert.IsType<StopRoutingHandler>(Resolve(path).RouteHandler);
        }

        [Theory]
        [InlineData("/Credits")]
        [InlineData("/Nowhere/x")]
        public void PathWithoutControllerMatchesNoRoute(string path)
        {
            // "/Credits" has no controller segment and the generic area route has no controller
            // default. "/Nowhere/x" belongs to no registered area.
            Assert.Null(Resolve(path));
        }

        [Fact]
        public void LinkToControllerSpecificRoute()
        {
            // The empty RouteData gives no current route values, so only the values passed to
            // Action affect link building.
            UrlHelper url = new UrlHelper(new RequestContext(new FakeContext("/"), new RouteData()), Routes);
            // "Index" is the route's default action, so it is left out of the generated URL.
            Assert.Equal("/Companies/CompanyRegister", url.Action("Index", "CompanyRegister", new { area = "Companies" }));
        }

        private class FakeContext : HttpContextBase
        {
            private readonly FakeRequest request;

            public FakeContext(string path)
            {
                request = new FakeRequest(path);
            }

            public override HttpRequestBase Request { get { return request; } }

            /// <summary>
            /// Link building calls ApplyAppPathModifier on the response, so a response is required
            /// even though no output is written.
            /// </summary>
            public override HttpResponseBase Response { get { return new FakeResponse(); } }
        }

        private class FakeRequest : HttpRequestBase
        {
            private readonly string path;

            public FakeRequest(string path)
            {
                this.path = path;
            }

            /// <summary>
            /// Routing matches against the app-relative path, so "/Credits" is presented as
            /// "~/Credits".
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath { get { return "~" + path; } }

            public override string PathInfo { get { return ""; } }

            public override string ApplicationPath { get { return "/"; } }

            /// <summary>
            /// Supplied empty so that code reading server variables gets a collection rather than a
            /// missing member.
            /// </summary>
            public override NameValueCollection ServerVariables { get { return new NameValueCollection(); } }
        }

        private class FakeResponse : HttpResponseBase
        {
            public override string ApplyAppPathModifier(string virtualPath)
            {
                // Returning the path unchanged lets the test compare the generated URL directly.
                return virtualPath;
            }
        }
    }
}
