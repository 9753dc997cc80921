/*
 * Defines, in two namespaces with identical content, the types for one SOAP login call and a
 * client that makes it. The caller fills a LoginRequestType with customer identity, e-mail and
 * password. Login wraps it in a LoginRequest message, sends it on the ClientBase channel and
 * returns the reply's LoginResponseType, whose accessToken field carries the token. Binding and
 * endpoint address come from the caller, so which service is reached depends on the namespace used
 * and the address passed.
 */
namespace Weltador.Ledger.Client.SuperAuthProdService {
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [XmlType(Namespace="http://wsdl.superentegrator.com/auth")]
    public partial class ServiceFaultType {
    }

    [XmlType(Namespace="http://wsdl.superentegrator.com/auth")]
    public partial class LoginRequestType {
        /// <summary>
        /// The three credentials are sent as given; the client neither checks nor trims them, so a
        /// null field is passed on to XmlSerializer unchanged.
        /// </summary>
        public string CustomerIdentity;
        public string EMail;
        public string Password;
    }

    [XmlType(Namespace="http://wsdl.superentegrator.com/auth")]
    public partial class LoginResponseType {
        public string accessToken;
    }

    [MessageContract(IsWrapped=false)]
    public partial class LoginRequest {
        /// <summary>
        /// Because the message is unwrapped, the body holds the LoginRequestType element directly,
        /// with no element named after the operation around it.
        /// </summary>
        [MessageBodyMember(Namespace="http://wsdl.superentegrator.com/auth", Order=0)]
        public LoginRequestType LoginRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class LoginResponse {
        [MessageBodyMember(Namespace="http://wsdl.superentegrator.com/auth", Order=0)]
        public LoginResponseType LoginResponse1;
    }

    /// <summary>The login service's client: Login gives the access token the ledger service takes.</summary>
    public partial class AuthServicePortTypeClient : ClientBase<IAuthServicePortType> {
        /// <summary>
        /// Nothing is read from configuration: the binding and address passed here decide the
        /// transport and target.
        /// </summary>
        public AuthServicePortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        public LoginResponseType Login(LoginRequestType LoginRequest) {
            // The call is synchronous; a SOAP fault or transport error surfaces from the channel
            // as an exception, and no token is returned.
            return base.Channel.Login(new LoginRequest { LoginRequest1 = LoginRequest }).LoginResponse1;
        }
    }
}

namespace Weltador.Ledger.Client.SuperAuthTestService {
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;

    [XmlType(Namespace="http://wsdl.superentegrator.com/auth")]
    public partial class ServiceFaultType {
    }

    [XmlType(Namespace="http://wsdl.superentegrator.com/auth")]
    public partial class LoginRequestType {
        /// <summary>
        /// These are the same fields, in the same order, as the other namespace's LoginRequestType,
        /// and XmlSerializer writes them in that order.
        /// </summary>
        public string CustomerIdentity;
        public string EMail;
        public string Password;
    }

    [XmlType(Namespace="http://wsdl.superentegrator.com/auth")]
    public partial class LoginResponseType {
        public string accessToken;
    }

    [MessageContract(IsWrapped=false)]
    public partial class LoginRequest {
        [MessageBodyMember(Namespace="http://wsdl.superentegrator.com/auth", Order=0)]
        public LoginRequestType LoginRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class LoginResponse {
        [MessageBodyMember(Namespace="http://wsdl.superentegrator.com/auth", Order=0)]
        public LoginResponseType LoginResponse1;
    }

    /// <summary>The login service's client: Login gives the access token the ledger service takes.</summary>
    public partial class AuthServicePortTypeClient : ClientBase<IAuthServicePortType> {
        public AuthServicePortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
        }

        public LoginResponseType Login(LoginRequestType LoginRequest) {
            return base.Channel.Login(new LoginRequest { LoginRequest1 = LoginRequest }).LoginResponse1;
        }
    }
}
