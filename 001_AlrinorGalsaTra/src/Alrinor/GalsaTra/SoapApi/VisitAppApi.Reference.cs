namespace Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
public enum ApiStatusCode {

    ElementNotFound,

    PropertyIsNullorEmpty,

    InitFromXmlSuccessfull,

    InitFromXmlFailure,

    NoTaskDescription,

    KeyAlreadyExists,

    Successfull,

    WrongForeignKey,

    WrongEmployeeKey,

    WrongTaskForeignKey,

    WrongTourForeignKey,

    WrongTourTypeKey,

    WrongTaskDescriptionKey,

    SuccessfullySaved,

    ErrorAtSaving,

    Exception,

    InitFromDaoSuccessfull,

    InitFromDaoFailure,

    EntityIsNullOrEmpty,

    UpdateOnObject,

    DispositionFailed,

    ReverseDispositionFailed,

    EmployeeNotPushable,

    WrongObjectId,

    WrongSlotObjectId,

    AlreadyAssigned,

    InterfaceConfirmedFailed,

    SuccesfullyDeleted,

    ErrorAtDeleting,

    ErrorAtCancel,

    SlotIsAlreadyRunning,

    EmptyEmployeeKey,

    WrongCustomerKey,

    WrongVehicleKey,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
public partial class ApiEmployee {

    private System.Nullable<System.Guid> objectIdField;

    private string firstNameField;

    private string lastNameField;

    private string emailField;

    private string exUserNameField;

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public System.Nullable<System.Guid> ObjectId {
        get {
            return this.objectIdField;
        }
        set {
            this.objectIdField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string FirstName {
        get {
            return this.firstNameField;
        }
        set {
            this.firstNameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string LastName {
        get {
            return this.lastNameField;
        }
        set {
            this.lastNameField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string Email {
        get {
            return this.emailField;
        }
        set {
            this.emailField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public string ExUserName {
        get {
            return this.exUserNameField;
        }
        set {
            this.exUserNameField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
public partial class ApiLoginResult {

    private ApiStatusCode statusCodeField;

    private string tokenField;

    private ApiEmployee userField;

    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public ApiStatusCode StatusCode {
        get {
            return this.statusCodeField;
        }
        set {
            this.statusCodeField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string Token {
        get {
            return this.tokenField;
        }
        set {
            this.tokenField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public ApiEmployee User {
        get {
            return this.userField;
        }
        set {
            this.userField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
public partial class ApiEmployeesResult {

    private ApiStatusCode statusCodeField;

    private ApiEmployee[] employeesField;

    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public ApiStatusCode StatusCode {
        get {
            return this.statusCodeField;
        }
        set {
            this.statusCodeField = value;
        }
    }

    [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
    [System.Xml.Serialization.XmlArrayItemAttribute("ApiEmployee")]
    public ApiEmployee[] Employees {
        get {
            return this.employeesField;
        }
        set {
            this.employeesField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="Alrinor.GalsaTra.SoapApi.IVisitAppApi")]
public interface IVisitAppApi {

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVisitAppApi/Login", ReplyAction="http://tempuri.org/IVisitAppApi/LoginResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    System.Threading.Tasks.Task<ApiLoginResult> LoginAsync(string email, string password);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVisitAppApi/GetEmployees", ReplyAction="http://tempuri.org/IVisitAppApi/GetEmployeesResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    System.Threading.Tasks.Task<ApiEmployeesResult> GetEmployeesAsync(string token);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IVisitAppApi/UploadLogFile", ReplyAction="http://tempuri.org/IVisitAppApi/UploadLogFileResponse")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    System.Threading.Tasks.Task<ApiStatusCode> UploadLogFileAsync(string token, System.Guid employeeObjectId, string fileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileContent);
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
public partial class VisitAppApiClient : System.ServiceModel.ClientBase<IVisitAppApi>, IVisitAppApi {

    public VisitAppApiClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
            base(VisitAppApiClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        this.Endpoint.Name = endpointConfiguration.ToString();
    }

    public System.Threading.Tasks.Task<ApiLoginResult> LoginAsync(string email, string password) {
        return base.Channel.LoginAsync(email, password);
    }

    public System.Threading.Tasks.Task<ApiEmployeesResult> GetEmployeesAsync(string token) {
        return base.Channel.GetEmployeesAsync(token);
    }

    public System.Threading.Tasks.Task<ApiStatusCode> UploadLogFileAsync(string token, System.Guid employeeObjectId, string fileName, byte[] fileContent) {
        return base.Channel.UploadLogFileAsync(token, employeeObjectId, fileName, fileContent);
    }

    private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
        if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IVisitAppApi)) {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            result.MaxBufferSize = int.MaxValue;
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            result.MaxReceivedMessageSize = int.MaxValue;
            result.AllowCookies = true;
            return result;
        }
        throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
    }

    public enum EndpointConfiguration {

        BasicHttpBinding_IVisitAppApi,
    }
}
