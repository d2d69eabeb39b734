/*
 * Calls the remote listar_messenger SOAP operation through a client proxy whose endpoint address
 * comes from the application settings, and returns the DataSet that the service sends back.
 */
namespace zenviBex.ar.com.eltazo.www {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// Proxy SOAP de la referencia web webservice_garmevia; la dirección sale de la configuración.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="webservice_garmeviaSoap", Namespace="http://tempuri.org/")]
    public partial class webservice_garmevia : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public webservice_garmevia() {
            // Each new proxy reads its address from the application-scoped setting, so the
            // endpoint can change in the config file without code changes.
            this.Url = global::zenviBex.Properties.Settings.Default.zenviBex_ar_com_eltazo_www_webservice_garmevia;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/listar_messenger", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet listar_messenger(string parametro1, string parametro2) {
            // Invoke is synchronous: it sends both strings as wrapped request parameters in this
            // order, and results[0] holds the operation's return value.
            object[] results = this.Invoke("listar_messenger", new object[] {
                        parametro1,
                        parametro2});
            return ((DataSet)(results[0]));
        }
    }
}
