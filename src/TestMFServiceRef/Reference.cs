namespace IxteRia.TestMFServiceRef {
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
namespace IxteRia.TestMFServiceRef {
    using System;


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
}
namespace IxteRia.TestMFServiceRef {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/", ConfigurationName="TestMFServiceRef.GateServicePortType")]
    public interface GateServicePortType {
        
        // CODEGEN: Generating message contract since the operation sendDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        sendDocumentResponse1 sendDocument(sendDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<sendDocumentResponse1> sendDocumentAsync(sendDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendUnsignDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendUnsignDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        sendUnsignDocumentResponse1 sendUnsignDocument(sendUnsignDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendUnsignDocument is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendUnsignDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<sendUnsignDocumentResponse1> sendUnsignDocumentAsync(sendUnsignDocumentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendDocumentWithAttachment is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocumentWithAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        sendDocumentWithAttachmentResponse1 sendDocumentWithAttachment(sendDocumentWithAttachmentRequest request);
        
        // CODEGEN: Generating message contract since the operation sendDocumentWithAttachment is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendDocumentWithAttachment", ReplyAction="*")]
        System.Threading.Tasks.Task<sendDocumentWithAttachmentResponse1> sendDocumentWithAttachmentAsync(sendDocumentWithAttachmentRequest request);
        
        // CODEGEN: Generating message contract since the operation requestUPO is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:requestUPO", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        requestUPOResponse1 requestUPO(requestUPORequest request);
        
        // CODEGEN: Generating message contract since the operation requestUPO is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:requestUPO", ReplyAction="*")]
        System.Threading.Tasks.Task<requestUPOResponse1> requestUPOAsync(requestUPORequest request);
    }
}
namespace IxteRia.TestMFServiceRef {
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public partial class sendDocumentResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string refIdField;
        
        private int statusField;
        
        private string statusOpisField;
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public partial class sendUnsignDocument : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public partial class sendUnsignDocumentResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public partial class sendDocumentWithAttachment : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd")]
    public partial class sendDocumentWithAttachmentResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace IxteRia.TestMFServiceRef {
    using System;
    using System.CodeDom.Compiler;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.sendDocument sendDocument;
        
        public sendDocumentRequest() {
        }
        
        public sendDocumentRequest(IxteRia.TestMFServiceRef.sendDocument sendDocument) {
            this.sendDocument = sendDocument;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendDocumentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.sendDocumentResponse sendDocumentResponse;
        
        public sendDocumentResponse1() {
        }
        
        public sendDocumentResponse1(IxteRia.TestMFServiceRef.sendDocumentResponse sendDocumentResponse) {
            this.sendDocumentResponse = sendDocumentResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendUnsignDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.sendUnsignDocument sendUnsignDocument;
        
        public sendUnsignDocumentRequest() {
        }
        
        public sendUnsignDocumentRequest(IxteRia.TestMFServiceRef.sendUnsignDocument sendUnsignDocument) {
            this.sendUnsignDocument = sendUnsignDocument;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendUnsignDocumentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.sendUnsignDocumentResponse sendUnsignDocumentResponse;
        
        public sendUnsignDocumentResponse1() {
        }
        
        public sendUnsignDocumentResponse1(IxteRia.TestMFServiceRef.sendUnsignDocumentResponse sendUnsignDocumentResponse) {
            this.sendUnsignDocumentResponse = sendUnsignDocumentResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendDocumentWithAttachmentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.sendDocumentWithAttachment sendDocumentWithAttachment;
        
        public sendDocumentWithAttachmentRequest() {
        }
        
        public sendDocumentWithAttachmentRequest(IxteRia.TestMFServiceRef.sendDocumentWithAttachment sendDocumentWithAttachment) {
            this.sendDocumentWithAttachment = sendDocumentWithAttachment;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendDocumentWithAttachmentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.sendDocumentWithAttachmentResponse sendDocumentWithAttachmentResponse;
        
        public sendDocumentWithAttachmentResponse1() {
        }
        
        public sendDocumentWithAttachmentResponse1(IxteRia.TestMFServiceRef.sendDocumentWithAttachmentResponse sendDocumentWithAttachmentResponse) {
            this.sendDocumentWithAttachmentResponse = sendDocumentWithAttachmentResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class requestUPORequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.requestUPO requestUPO;
        
        public requestUPORequest() {
        }
        
        public requestUPORequest(IxteRia.TestMFServiceRef.requestUPO requestUPO) {
            this.requestUPO = requestUPO;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class requestUPOResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://bramka.e-deklaracje.mf.gov.pl/xsd", Order=0)]
        public IxteRia.TestMFServiceRef.requestUPOResponse requestUPOResponse;
        
        public requestUPOResponse1() {
        }
        
        public requestUPOResponse1(IxteRia.TestMFServiceRef.requestUPOResponse requestUPOResponse) {
            this.requestUPOResponse = requestUPOResponse;
        }
    }
}
namespace IxteRia.TestMFServiceRef {
    using System;
    using System.CodeDom.Compiler;
    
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
        
        public IxteRia.TestMFServiceRef.sendDocumentResponse1 sendDocument(IxteRia.TestMFServiceRef.sendDocumentRequest request) {
            return base.Channel.sendDocument(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.TestMFServiceRef.sendDocumentResponse1> sendDocumentAsync(IxteRia.TestMFServiceRef.sendDocumentRequest request) {
            return base.Channel.sendDocumentAsync(request);
        }
        
        public IxteRia.TestMFServiceRef.sendUnsignDocumentResponse1 sendUnsignDocument(IxteRia.TestMFServiceRef.sendUnsignDocumentRequest request) {
            return base.Channel.sendUnsignDocument(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.TestMFServiceRef.sendUnsignDocumentResponse1> sendUnsignDocumentAsync(IxteRia.TestMFServiceRef.sendUnsignDocumentRequest request) {
            return base.Channel.sendUnsignDocumentAsync(request);
        }
        
        public IxteRia.TestMFServiceRef.sendDocumentWithAttachmentResponse1 sendDocumentWithAttachment(IxteRia.TestMFServiceRef.sendDocumentWithAttachmentRequest request) {
            return base.Channel.sendDocumentWithAttachment(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.TestMFServiceRef.sendDocumentWithAttachmentResponse1> sendDocumentWithAttachmentAsync(IxteRia.TestMFServiceRef.sendDocumentWithAttachmentRequest request) {
            return base.Channel.sendDocumentWithAttachmentAsync(request);
        }
        
        public IxteRia.TestMFServiceRef.requestUPOResponse1 requestUPO(IxteRia.TestMFServiceRef.requestUPORequest request) {
            return base.Channel.requestUPO(request);
        }
        
        public System.Threading.Tasks.Task<IxteRia.TestMFServiceRef.requestUPOResponse1> requestUPOAsync(IxteRia.TestMFServiceRef.requestUPORequest request) {
            return base.Channel.requestUPOAsync(request);
        }
    }
}
