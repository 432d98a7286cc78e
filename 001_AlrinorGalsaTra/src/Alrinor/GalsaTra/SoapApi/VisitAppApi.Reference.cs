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
