// Stand-in for the worktracker server: its SOAP 1.1 API (document/literal, wrapped, namespace
// http://worktracker.example/), the three methods the tool's proxy calls. Not part of the product.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Worktracker
{
    public static class SoapApi
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Api = "http://worktracker.example/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        public static HttpStatusCode Answer(Company company, string requestXml, out byte[] body)
        {
            var call = XDocument.Parse(requestXml).Root.Element(Soap + "Body").Elements().First();
            var method = call.Name.LocalName;
            var isAuthCodeValid = (Guid)call.Element(Api + "authCode") == company.AuthCode;

            var response = new XElement(Api + method + "Response",
                new XElement(Api + method + "Result", isAuthCodeValid ? "OK" : "AuthCodeNotValid"));
            var status = HttpStatusCode.OK;
            if (method == "GetCompanyDataCollectorReportDefinitions")
            {
                response.Add(new XElement(Api + "definitions",
                    company.Definitions.Where(definition => isAuthCodeValid).Select(definition => new XElement(Api + "DataCollectorDefinition",
                        new XElement(Api + "Id", definition.Id),
                        new XElement(Api + "Name", definition.Name),
                        new XElement(Api + "Description", definition.Description)))));
            }
            else if (method == "GetSavedFavoriteReportsForRegistratorUser")
            {
                var includeNotCustom = (bool)call.Element(Api + "includeNotCustom");
                response.Add(new XElement(Api + "favoriteReports",
                    company.FavoriteReports.Where(favorite => isAuthCodeValid && (includeNotCustom || favorite.IsCustom)).Select(favorite => new XElement(Api + "FavoriteReport",
                        new XElement(Api + "Id", favorite.Id),
                        new XElement(Api + "UserId", favorite.UserId),
                        new XElement(Api + "Name", favorite.Name),
                        new XElement(Api + "IsCustom", favorite.IsCustom)))));
            }
            else if (method == "GetOrganizationHierarchy_v2")
            {
                if (isAuthCodeValid)
                {
                    response.Add(new XElement(Api + "organizationHierarchy", GroupItem("Root", "RootWorkerGroup_v2", company.Root, null)));
                }
            }
            else
            {
                status = HttpStatusCode.InternalServerError;
                response = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Client"),
                    new XElement("faultstring", "Unknown method: " + method));
            }

            var envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(Soap + "Body", response));
            body = Encoding.UTF8.GetBytes(new XDeclaration("1.0", "utf-8", null) + envelope.ToString(SaveOptions.DisableFormatting));
            return status;
        }

        /// <summary>
        /// Items carry xsi:type (the item type names resolve in the default namespace, the API's);
        /// groups list their subgroups, then their workers, each naming its parent.
        /// </summary>
        private static XElement GroupItem(string elementName, string typeName, Group group, int? parentId)
        {
            return new XElement(Api + elementName,
                new XAttribute(Xsi + "type", typeName),
                ItemMembers(group.Id, parentId, group.ExtId),
                new XElement(Api + "Children",
                    group.Groups.Select(subGroup => GroupItem("OrganizationHierarchyItem_v2", "WorkerGroup_v2", subGroup, group.Id)),
                    group.Workers.Select(worker => new XElement(Api + "OrganizationHierarchyItem_v2",
                        new XAttribute(Xsi + "type", "Worker_v2"),
                        ItemMembers(worker.Id, group.Id, worker.ExtId),
                        new XElement(Api + "UserId", worker.UserId)))));
        }

        private static object[] ItemMembers(int id, int? parentId, string extId)
        {
            return new object[]
            {
                new XElement(Api + "Id", id),
                parentId.HasValue ? new XElement(Api + "ParentId", parentId.Value) : new XElement(Api + "ParentId", new XAttribute(Xsi + "nil", true)),
                new XElement(Api + "ExtId", extId),
                new XElement(Api + "Status", "Active"),
                new XElement(Api + "DeletedAt", new XAttribute(Xsi + "nil", true))
            };
        }
    }
}
