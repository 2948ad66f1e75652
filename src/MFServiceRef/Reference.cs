namespace IxteRia.MFServiceRef {
    using System;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public partial class requestUPO : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string refIdField;
        
        private requestUPOLanguage languageField;
        
        private bool languageFieldSpecified;


        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string refId {
            get {
                return this.refIdField;
            }
            set {
                this.refIdField = value;
                this.RaisePropertyChanged("refId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public requestUPOLanguage language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
                this.RaisePropertyChanged("language");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool languageSpecified {
            get {
                return this.languageFieldSpecified;
            }
            set {
                this.languageFieldSpecified = value;
                this.RaisePropertyChanged("languageSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace IxteRia.MFServiceRef {
    using System;
    using System.CodeDom.Compiler;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public partial class requestUPOResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string upoField;
        
        private int statusField;
        
        private string statusOpisField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string upo {
            get {
                return this.upoField;
            }
            set {
                this.upoField = value;
                this.RaisePropertyChanged("upo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string statusOpis {
            get {
                return this.statusOpisField;
            }
            set {
                this.statusOpisField = value;
                this.RaisePropertyChanged("statusOpis");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace IxteRia.MFServiceRef {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public enum requestUPOLanguage {
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        en,
        
        /// <remarks/>
        pl,
    }
}
namespace IxteRia.MFServiceRef {
    using System;
    using System.CodeDom.Compiler;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public enum sendUnsignDocumentLanguage {
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        en,
        
        /// <remarks/>
        pl,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public enum sendUnsignDocumentSignatureType {
        
        /// <remarks/>
        PIT,
        
        /// <remarks/>
        MPO,
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GateServicePortTypeClient : System.ServiceModel.ClientBase<GateServicePortType>, GateServicePortType {
        
        public GateServicePortTypeClient() {
        }
        
        public GateServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GateServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GateServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GateServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public IxteRia.MFServiceRef.sendDocumentResponse1 sendDocument(IxteRia.MFServiceRef.sendDocumentRequest request) {
            return base.Channel.sendDocument(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.MFServiceRef.sendDocumentResponse1> sendDocumentAsync(IxteRia.MFServiceRef.sendDocumentRequest request) {
            return base.Channel.sendDocumentAsync(request);
        }
        
        public IxteRia.MFServiceRef.sendUnsignDocumentResponse1 sendUnsignDocument(IxteRia.MFServiceRef.sendUnsignDocumentRequest request) {
            return base.Channel.sendUnsignDocument(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.MFServiceRef.sendUnsignDocumentResponse1> sendUnsignDocumentAsync(IxteRia.MFServiceRef.sendUnsignDocumentRequest request) {
            return base.Channel.sendUnsignDocumentAsync(request);
        }
        
        public IxteRia.MFServiceRef.sendDocumentWithAttachmentResponse1 sendDocumentWithAttachment(IxteRia.MFServiceRef.sendDocumentWithAttachmentRequest request) {
            return base.Channel.sendDocumentWithAttachment(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.MFServiceRef.sendDocumentWithAttachmentResponse1> sendDocumentWithAttachmentAsync(IxteRia.MFServiceRef.sendDocumentWithAttachmentRequest request) {
            return base.Channel.sendDocumentWithAttachmentAsync(request);
        }
        
        public IxteRia.MFServiceRef.requestUPOResponse1 requestUPO(IxteRia.MFServiceRef.requestUPORequest request) {
            return base.Channel.requestUPO(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.MFServiceRef.requestUPOResponse1> requestUPOAsync(IxteRia.MFServiceRef.requestUPORequest request) {
            return base.Channel.requestUPOAsync(request);
        }
    }
}
namespace IxteRia.MFServiceRef {
    using System;
    using System.CodeDom.Compiler;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/", ConfigurationName="MFServiceRef.GateServicePortType")]
    public interface GateServicePortType {
        
        // CODEGEN: Generating message contract since the operation sendDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IxteRia.MFServiceRef.sendDocumentResponse1 sendDocument(IxteRia.MFServiceRef.sendDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<IxteRia.MFServiceRef.sendDocumentResponse1> sendDocumentAsync(IxteRia.MFServiceRef.sendDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendUnsignDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendUnsignDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IxteRia.MFServiceRef.sendUnsignDocumentResponse1 sendUnsignDocument(IxteRia.MFServiceRef.sendUnsignDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendUnsignDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendUnsignDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<IxteRia.MFServiceRef.sendUnsignDocumentResponse1> sendUnsignDocumentAsync(IxteRia.MFServiceRef.sendUnsignDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendDocumentWithAttachment is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocumentWithAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IxteRia.MFServiceRef.sendDocumentWithAttachmentResponse1 sendDocumentWithAttachment(IxteRia.MFServiceRef.sendDocumentWithAttachmentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendDocumentWithAttachment is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocumentWithAttachment", ReplyAction="*")]
        System.Threading.Tasks.Task<IxteRia.MFServiceRef.sendDocumentWithAttachmentResponse1> sendDocumentWithAttachmentAsync(IxteRia.MFServiceRef.sendDocumentWithAttachmentRequest request);
        
        // CODEGEN: Generating message contract since the operation requestUPO is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:requestUPO", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IxteRia.MFServiceRef.requestUPOResponse1 requestUPO(IxteRia.MFServiceRef.requestUPORequest request);
        
        // CODEGEN: Generating message contract since the operation requestUPO is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:requestUPO", ReplyAction="*")]
        System.Threading.Tasks.Task<IxteRia.MFServiceRef.requestUPOResponse1> requestUPOAsync(IxteRia.MFServiceRef.requestUPORequest request);
    }
}
