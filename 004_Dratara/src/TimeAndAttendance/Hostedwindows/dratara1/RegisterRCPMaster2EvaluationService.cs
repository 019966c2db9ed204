namespace Dratara.TimeAndAttendance.pl.hostedwindows.dratara1
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the vendor's evaluation registration service. Its address is the setting
    /// Dratara_TimeAndAttendance_pl_hostedwindows_dratara1_RegisterRCPMaster2EvaluationService.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17626")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "RegisterRCPMaster2EvaluationServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class RegisterRCPMaster2EvaluationService : SoapHttpClientProtocol
    {
        public RegisterRCPMaster2EvaluationService()
        {
            this.Url = global::Dratara.Properties.Settings.Default.Dratara_TimeAndAttendance_pl_hostedwindows_dratara1_RegisterRCPMaster2EvaluationService;
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/ExistsToken", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ExistsToken(string token)
        {
            object[] results = this.Invoke("ExistsToken", new object[] { token });
            return ((bool)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/RegRCPMaster2Eval", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string RegRCPMaster2Eval(string token, System.DateTime registerDate)
        {
            object[] results = this.Invoke("RegRCPMaster2Eval", new object[] { token, registerDate });
            return ((string)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/IsVerified", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsVerified(string token)
        {
            object[] results = this.Invoke("IsVerified", new object[] { token });
            return ((bool)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/VerifyGivingMail", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void VerifyGivingMail(string token, string mail)
        {
            this.Invoke("VerifyGivingMail", new object[] { token, mail });
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/ValidTo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public System.DateTime ValidTo(string token)
        {
            object[] results = this.Invoke("ValidTo", new object[] { token });
            return ((System.DateTime)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/SaveLastStartDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveLastStartDate(string token, System.DateTime startDate, bool expired)
        {
            this.Invoke("SaveLastStartDate", new object[] { token, startDate, expired });
        }
    }
}
