namespace Dratara.TimeAndAttendance.ServiceReference1
{
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="License", Namespace="http://schemas.datacontract.org/2004/07/Dratara.LicensingServer")]
    [System.SerializableAttribute()]
    public class License : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ActivationKeyk__BackingFieldField;
        
        private System.DateTime AddedDateTimek__BackingFieldField;
        
        private string LicenseOwnerInfok__BackingFieldField;
        
        private string ProductKeyk__BackingFieldField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<ActivationKey>k__BackingField", IsRequired=true)]
        public string ActivationKeyk__BackingField {
            get {
                return this.ActivationKeyk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.ActivationKeyk__BackingFieldField, value) != true)) {
                    this.ActivationKeyk__BackingFieldField = value;
                    this.RaisePropertyChanged("ActivationKeyk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<AddedDateTime>k__BackingField", IsRequired=true)]
        public System.DateTime AddedDateTimek__BackingField {
            get {
                return this.AddedDateTimek__BackingFieldField;
            }
            set {
                if ((this.AddedDateTimek__BackingFieldField.Equals(value) != true)) {
                    this.AddedDateTimek__BackingFieldField = value;
                    this.RaisePropertyChanged("AddedDateTimek__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<LicenseOwnerInfo>k__BackingField", IsRequired=true)]
        public string LicenseOwnerInfok__BackingField {
            get {
                return this.LicenseOwnerInfok__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseOwnerInfok__BackingFieldField, value) != true)) {
                    this.LicenseOwnerInfok__BackingFieldField = value;
                    this.RaisePropertyChanged("LicenseOwnerInfok__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<ProductKey>k__BackingField", IsRequired=true)]
        public string ProductKeyk__BackingField {
            get {
                return this.ProductKeyk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductKeyk__BackingFieldField, value) != true)) {
                    this.ProductKeyk__BackingFieldField = value;
                    this.RaisePropertyChanged("ProductKeyk__BackingField");
                }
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Workstation", Namespace="http://schemas.datacontract.org/2004/07/Dratara.LicensingServer")]
    [System.SerializableAttribute()]
    public class Workstation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime LastStartDatek__BackingFieldField;
        
        private string ProductKeyk__BackingFieldField;
        
        private System.DateTime RegisterDatek__BackingFieldField;
        
        private System.DateTime ValidUntilk__BackingFieldField;

        private string WSTokenKeyk__BackingFieldField;

        private string WSTokenStrk__BackingFieldField;

        private string WorkstationIPk__BackingFieldField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<LastStartDate>k__BackingField", IsRequired=true)]
        public System.DateTime LastStartDatek__BackingField {
            get {
                return this.LastStartDatek__BackingFieldField;
            }
            set {
                if ((this.LastStartDatek__BackingFieldField.Equals(value) != true)) {
                    this.LastStartDatek__BackingFieldField = value;
                    this.RaisePropertyChanged("LastStartDatek__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<ProductKey>k__BackingField", IsRequired=true)]
        public string ProductKeyk__BackingField {
            get {
                return this.ProductKeyk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductKeyk__BackingFieldField, value) != true)) {
                    this.ProductKeyk__BackingFieldField = value;
                    this.RaisePropertyChanged("ProductKeyk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<RegisterDate>k__BackingField", IsRequired=true)]
        public System.DateTime RegisterDatek__BackingField {
            get {
                return this.RegisterDatek__BackingFieldField;
            }
            set {
                if ((this.RegisterDatek__BackingFieldField.Equals(value) != true)) {
                    this.RegisterDatek__BackingFieldField = value;
                    this.RaisePropertyChanged("RegisterDatek__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<ValidUntil>k__BackingField", IsRequired=true)]
        public System.DateTime ValidUntilk__BackingField {
            get {
                return this.ValidUntilk__BackingFieldField;
            }
            set {
                if ((this.ValidUntilk__BackingFieldField.Equals(value) != true)) {
                    this.ValidUntilk__BackingFieldField = value;
                    this.RaisePropertyChanged("ValidUntilk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<WSTokenKey>k__BackingField", IsRequired=true)]
        public string WSTokenKeyk__BackingField {
            get {
                return this.WSTokenKeyk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.WSTokenKeyk__BackingFieldField, value) != true)) {
                    this.WSTokenKeyk__BackingFieldField = value;
                    this.RaisePropertyChanged("WSTokenKeyk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<WSTokenStr>k__BackingField", IsRequired=true)]
        public string WSTokenStrk__BackingField {
            get {
                return this.WSTokenStrk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.WSTokenStrk__BackingFieldField, value) != true)) {
                    this.WSTokenStrk__BackingFieldField = value;
                    this.RaisePropertyChanged("WSTokenStrk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<WorkstationIP>k__BackingField", IsRequired=true)]
        public string WorkstationIPk__BackingField {
            get {
                return this.WorkstationIPk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkstationIPk__BackingFieldField, value) != true)) {
                    this.WorkstationIPk__BackingFieldField = value;
                    this.RaisePropertyChanged("WorkstationIPk__BackingField");
                }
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Info", Namespace="http://schemas.datacontract.org/2004/07/Dratara.LicensingServer")]
    [System.SerializableAttribute()]
    public class Info : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool CheckDFOptionk__BackingFieldField;
        
        private string CommServerIPk__BackingFieldField;
        
        private string DataFileNamek__BackingFieldField;
        
        private string HWKeyk__BackingFieldField;
        
        private int OnlineEventIdk__BackingFieldField;
        
        private bool OnlineModeActivek__BackingFieldField;
        
        private int UdpPortk__BackingFieldField;
        
        private int WCFPortk__BackingFieldField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<CheckDFOption>k__BackingField", IsRequired=true)]
        public bool CheckDFOptionk__BackingField {
            get {
                return this.CheckDFOptionk__BackingFieldField;
            }
            set {
                if ((this.CheckDFOptionk__BackingFieldField.Equals(value) != true)) {
                    this.CheckDFOptionk__BackingFieldField = value;
                    this.RaisePropertyChanged("CheckDFOptionk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<CommServerIP>k__BackingField", IsRequired=true)]
        public string CommServerIPk__BackingField {
            get {
                return this.CommServerIPk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.CommServerIPk__BackingFieldField, value) != true)) {
                    this.CommServerIPk__BackingFieldField = value;
                    this.RaisePropertyChanged("CommServerIPk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<DataFileName>k__BackingField", IsRequired=true)]
        public string DataFileNamek__BackingField {
            get {
                return this.DataFileNamek__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.DataFileNamek__BackingFieldField, value) != true)) {
                    this.DataFileNamek__BackingFieldField = value;
                    this.RaisePropertyChanged("DataFileNamek__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<HWKey>k__BackingField", IsRequired=true)]
        public string HWKeyk__BackingField {
            get {
                return this.HWKeyk__BackingFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.HWKeyk__BackingFieldField, value) != true)) {
                    this.HWKeyk__BackingFieldField = value;
                    this.RaisePropertyChanged("HWKeyk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<OnlineEventId>k__BackingField", IsRequired=true)]
        public int OnlineEventIdk__BackingField {
            get {
                return this.OnlineEventIdk__BackingFieldField;
            }
            set {
                if ((this.OnlineEventIdk__BackingFieldField.Equals(value) != true)) {
                    this.OnlineEventIdk__BackingFieldField = value;
                    this.RaisePropertyChanged("OnlineEventIdk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<OnlineModeActive>k__BackingField", IsRequired=true)]
        public bool OnlineModeActivek__BackingField {
            get {
                return this.OnlineModeActivek__BackingFieldField;
            }
            set {
                if ((this.OnlineModeActivek__BackingFieldField.Equals(value) != true)) {
                    this.OnlineModeActivek__BackingFieldField = value;
                    this.RaisePropertyChanged("OnlineModeActivek__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<UdpPort>k__BackingField", IsRequired=true)]
        public int UdpPortk__BackingField {
            get {
                return this.UdpPortk__BackingFieldField;
            }
            set {
                if ((this.UdpPortk__BackingFieldField.Equals(value) != true)) {
                    this.UdpPortk__BackingFieldField = value;
                    this.RaisePropertyChanged("UdpPortk__BackingField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<WCFPort>k__BackingField", IsRequired=true)]
        public int WCFPortk__BackingField {
            get {
                return this.WCFPortk__BackingFieldField;
            }
            set {
                if ((this.WCFPortk__BackingFieldField.Equals(value) != true)) {
                    this.WCFPortk__BackingFieldField = value;
                    this.RaisePropertyChanged("WCFPortk__BackingField");
                }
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

namespace Dratara.TimeAndAttendance.ServiceReference1
{
	using System.Runtime.Serialization;
	using System;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class RCP2NetworkedWSMgrWCFClient : System.ServiceModel.ClientBase<IRCP2NetworkedWSMgrWCF>, IRCP2NetworkedWSMgrWCF {
		
		public RCP2NetworkedWSMgrWCFClient() {
		}

		public RCP2NetworkedWSMgrWCFClient(string endpointConfigurationName) : 
				base(endpointConfigurationName) {
		}

		public RCP2NetworkedWSMgrWCFClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}

		public RCP2NetworkedWSMgrWCFClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}

		public RCP2NetworkedWSMgrWCFClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress) {
		}
		
		public string SayHello() {
			return base.Channel.SayHello();
		}
		
		public int AddLicenseToServer(string ProductKey, string LicenseOwnerInfo) {
			return base.Channel.AddLicenseToServer(ProductKey, LicenseOwnerInfo);
		}
		
		public void RemoveLicenseFromServer(string ProductKey) {
			base.Channel.RemoveLicenseFromServer(ProductKey);
		}
		
		public int ActivateLicenseOnServer(string ProductKey, string ActivationKey) {
			return base.Channel.ActivateLicenseOnServer(ProductKey, ActivationKey);
		}
		
		public Dratara.TimeAndAttendance.ServiceReference1.License GetLicenseFromServer() {
			return base.Channel.GetLicenseFromServer();
		}
		
		public Dratara.TimeAndAttendance.ServiceReference1.Workstation[] GetWorkstations() {
			return base.Channel.GetWorkstations();
		}
		
		public int AddWSToLicensingServer(string Token, ref string ProductKey, ref int maxWorkstations, string IP, System.DateTime registerDate) {
			return base.Channel.AddWSToLicensingServer(Token, ref ProductKey, ref maxWorkstations, IP, registerDate);
		}
		
		public int RemoveWSFromLicensingServer(string Token, string ProductKey) {
			return base.Channel.RemoveWSFromLicensingServer(Token, ProductKey);
		}
		
		public int CheckLicense(string Token, string ProductKey, ref int maxWorkstation, string IP, bool tryAdd) {
			return base.Channel.CheckLicense(Token, ProductKey, ref maxWorkstation, IP, tryAdd);
		}
		
		public bool CheckRightToStart(string Token, string IP, string ProductKey) {
			return base.Channel.CheckRightToStart(Token, IP, ProductKey);
		}
		
		public bool CheckRightToRestrictedFunctions(string Token, string IP, string ProductKey) {
			return base.Channel.CheckRightToRestrictedFunctions(Token, IP, ProductKey);
		}
		
		public bool AmICommunicationServer(string IP) {
			return base.Channel.AmICommunicationServer(IP);
		}
		
		public void AddStationToSubscribersList(string IP) {
			base.Channel.AddStationToSubscribersList(IP);
		}
		
		public void DeleteStationFromSubscribersList(string IP) {
			base.Channel.DeleteStationFromSubscribersList(IP);
		}
		
		public bool GetNetworkedDBControlOption() {
			return base.Channel.GetNetworkedDBControlOption();
		}
		
		public bool GetOnlineModeState() {
			return base.Channel.GetOnlineModeState();
		}
		
		public int GetOnlineModeEventId() {
			return base.Channel.GetOnlineModeEventId();
		}
		
		public string GetNetworkedDatabasePath() {
			return base.Channel.GetNetworkedDatabasePath();
		}
		
		public bool CheckHWKeyConnection() {
			return base.Channel.CheckHWKeyConnection();
		}
		
		public void SaveHWKey(string HWKey) {
			base.Channel.SaveHWKey(HWKey);
		}
		
		public Dratara.TimeAndAttendance.ServiceReference1.Info GetInfo() {
			return base.Channel.GetInfo();
		}
		
		public void InformOnOnlineEvent(int evid) {
			base.Channel.InformOnOnlineEvent(evid);
		}
		
		public void InformOnOnlineModeState(bool onoff, int eventId) {
			base.Channel.InformOnOnlineModeState(onoff, eventId);
		}
		
		public string GetCommServerIP() {
			return base.Channel.GetCommServerIP();
		}
	}
}
