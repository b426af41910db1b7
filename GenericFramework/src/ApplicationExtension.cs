namespace GenericFramework
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;

    /// <summary>
    /// Provides application specific extensions.
    /// </summary>
    public static class ApplicationExtension
    {
        #region Private Fields

        /// <summary>
        /// The redirection name.
        /// </summary>
        private const string RedirectionName = "___$Redirection$_$With$_$Post$__";

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Executes Response Redirection by post.
        /// </summary>
        /// <param name="response">
        /// The response.
        /// </param>
        /// <param name="urlToPost">
        /// The URL to post.
        /// </param>
        /// <param name="parametersToPost">
        /// The parameters to post.
        /// </param>
        public static void RedirectWithPost(this HttpResponse response, string urlToPost, Dictionary<string, string> parametersToPost)
        {
            // Discards anything already buffered so the page holds only the auto-posting form
            // below.
            response.Clear();
            var postControlBuilder = new StringBuilder();

            postControlBuilder.Append(@"<html>");
            // The form submits itself once the browser has loaded the page, so the client posts
            // the fields to the target without any user action.
            postControlBuilder.Append(@"<body onload='document.forms[""form""].submit()'>");
            postControlBuilder.AppendFormat("<form name='form' action='{0}' method='post'>", HttpUtility.HtmlAttributeEncode(urlToPost));
            // Marker field that ResetDataAfterPostRedirection looks for.
            postControlBuilder.AppendFormat("<input type='hidden' name='{0}' value='{1}'>", RedirectionName, "1");
            foreach (var parameter in parametersToPost)
            {
                // Keys and values are attribute-encoded so quotes or angle brackets in them cannot
                // break out of the value attribute.
                postControlBuilder.AppendFormat("<input type='hidden' name='{0}' value='{1}'>", HttpUtility.HtmlAttributeEncode(parameter.Key), HttpUtility.HtmlAttributeEncode(parameter.Value));
            }

            postControlBuilder.Append("</form>");
            postControlBuilder.Append("</body>");
            postControlBuilder.Append("</html>");

            response.Write(postControlBuilder.ToString());
            // Ends the response here, so no code after this call in the page or handler runs for
            // this request.
            response.End();
        }

        /// <summary>
        /// Resets the data after post redirection.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <param name="processPostRedirectFactory">
        /// The process post redirect factory.
        /// </param>
        public static void ResetDataAfterPostRedirection(this HttpRequest request, Action<HttpRequest> processPostRedirectFactory)
        {
            // Only a POST that carries a non-blank marker field counts as one of our redirects; a
            // GET or any other post skips the callback.
            var isFormHaveSpecialKey = request.HttpMethod == "POST" && !string.IsNullOrWhiteSpace(request.Form[ApplicationExtension.RedirectionName]);
            if (isFormHaveSpecialKey)
            {
                processPostRedirectFactory(request);
            }
        }

        /// <summary>
        /// Gets the application URL.
        /// </summary>
        /// <param name="httpContext">
        /// The HTTP context.
        /// </param>
        /// <returns>
        /// Application Url with Application Path.
        /// </returns>
        public static string GetApplicationUrl(this HttpContextBase httpContext)
        {
            var url = string.Empty;

            if (httpContext != null)
            {
                var request = httpContext.Request;
                url = request.Url.GetLeftPart(UriPartial.Authority);
                // Ensures a single trailing slash: ApplicationPath "/app" becomes ".../app/",
                // while the root path "/" is appended as is.
                url = !string.IsNullOrEmpty(request.ApplicationPath) && !request.ApplicationPath.EndsWith(@"/")
                          ? url + request.ApplicationPath + "/"
                          : url + request.ApplicationPath;
            }

            return url;
        }

        /// <summary>
        /// Gets the application URL.
        /// </summary>
        /// <param name="httpContext">
        /// The HTTP context.
        /// </param>
        /// <returns>
        /// Application Url with Application Path.
        /// </returns>
        public static string GetApplicationUrl(this HttpContext httpContext)
        {
            var url = string.Empty;

            // A null context gives an empty string rather than an exception.
            if (httpContext != null)
            {
                var request = httpContext.Request;
                url = request.Url.GetLeftPart(UriPartial.Authority);
                url = !string.IsNullOrEmpty(request.ApplicationPath) && !request.ApplicationPath.EndsWith(@"/")
                          ? url + request.ApplicationPath + "/"
                          : url + request.ApplicationPath;
            }

            return url;
        }

        /// <summary>
        /// Gets the application path.
        /// </summary>
        /// <param name="httpContext">The HTTP context.</param>
        /// <returns>Application mapped path</returns>
        public static string GetApplicationPath(this HttpContext httpContext)
        {
            if (httpContext != null)
            {
                // Maps the virtual application root to its physical folder on the server; a null
                // context returns an empty string.
                return httpContext.Server.MapPath(httpContext.Request.ApplicationPath);
            }

            return string.Empty;
        }

        #endregion Public Methods
    }
}
