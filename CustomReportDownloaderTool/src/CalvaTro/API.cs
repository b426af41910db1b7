namespace CustomReportDownloaderTool.CalvaTro {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks>Worktracker API proxy: SOAP 1.1, document/literal.</remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="APISoap", Namespace="http://worktracker.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrganizationHierarchyItem_v2))]
    public partial class API : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://worktracker.example/GetCompanyDataCollectorReportDefinitions", RequestNamespace="http://worktracker.example/", ResponseNamespace="http://worktracker.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetCompanyDataCollectorReportDefinitionsRet GetCompanyDataCollectorReportDefinitions(System.Guid authCode, out DataCollectorDefinition[] definitions) {
            object[] results = this.Invoke("GetCompanyDataCollectorReportDefinitions", new object[] {
                        authCode});
            definitions = ((DataCollectorDefinition[])(results[1]));
            return ((GetCompanyDataCollectorReportDefinitionsRet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://worktracker.example/GetSavedFavoriteReportsForRegistratorUser", RequestNamespace="http://worktracker.example/", ResponseNamespace="http://worktracker.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSavedFavoriteReportsForRegistratorUserRet GetSavedFavoriteReportsForRegistratorUser(System.Guid authCode, bool includeNotCustom, out FavoriteReport[] favoriteReports) {
            object[] results = this.Invoke("GetSavedFavoriteReportsForRegistratorUser", new object[] {
                        authCode,
                        includeNotCustom});
            favoriteReports = ((FavoriteReport[])(results[1]));
            return ((GetSavedFavoriteReportsForRegistratorUserRet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://worktracker.example/GetOrganizationHierarchy_v2", RequestNamespace="http://worktracker.example/", ResponseNamespace="http://worktracker.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetOrganizationHierarchyRet GetOrganizationHierarchy_v2(System.Guid authCode, bool includeDeleted, out OrganizationHierarchy_v2 organizationHierarchy) {
            object[] results = this.Invoke("GetOrganizationHierarchy_v2", new object[] {
                        authCode,
                        includeDeleted});
            organizationHierarchy = ((OrganizationHierarchy_v2)(results[1]));
            return ((GetOrganizationHierarchyRet)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public enum GetCompanyDataCollectorReportDefinitionsRet {
        OK,
        AuthCodeNotValid,
        UnknownError,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public enum GetSavedFavoriteReportsForRegistratorUserRet {
        OK,
        AuthCodeNotValid,
        UnknownError,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public enum GetOrganizationHierarchyRet {
        OK,
        AuthCodeNotValid,
        UnknownError,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class DataCollectorDefinition {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class FavoriteReport {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
        public bool IsCustom { get; set; }
    }
}
