namespace Dratara.TimeAndAttendance.ServiceReference1
{
	/// <summary>
	/// The service contract of the licence server (RCP2NetworkedWSMgrWCF) that
	/// RCP2NetworkedWSMgrWCFClient forwards to.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IRCP2NetworkedWSMgrWCF")]
	public interface IRCP2NetworkedWSMgrWCF {
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/SayHello", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/SayHelloResponse")]
		string SayHello();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AddLicenseToServer", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AddLicenseToServerResponse")]
		int AddLicenseToServer(string ProductKey, string LicenseOwnerInfo);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/RemoveLicenseFromServer", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/RemoveLicenseFromServerResponse")]
		void RemoveLicenseFromServer(string ProductKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/ActivateLicenseOnServer", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/ActivateLicenseOnServerResponse")]
		int ActivateLicenseOnServer(string ProductKey, string ActivationKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetLicenseFromServer", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetLicenseFromServerResponse")]
		Dratara.TimeAndAttendance.ServiceReference1.License GetLicenseFromServer();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetWorkstations", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetWorkstationsResponse")]
		Dratara.TimeAndAttendance.ServiceReference1.Workstation[] GetWorkstations();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AddWSToLicensingServer", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AddWSToLicensingServerResponse")]
		int AddWSToLicensingServer(string Token, ref string ProductKey, ref int maxWorkstations, string IP, System.DateTime registerDate);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/RemoveWSFromLicensingServer", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/RemoveWSFromLicensingServerResponse")]
		int RemoveWSFromLicensingServer(string Token, string ProductKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckLicense", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckLicenseResponse")]
		int CheckLicense(string Token, string ProductKey, ref int maxWorkstation, string IP, bool tryAdd);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckRightToStart", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckRightToStartResponse")]
		bool CheckRightToStart(string Token, string IP, string ProductKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckRightToRestrictedFunctions", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckRightToRestrictedFunctionsResponse")]
		bool CheckRightToRestrictedFunctions(string Token, string IP, string ProductKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AmICommunicationServer", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AmICommunicationServerResponse")]
		bool AmICommunicationServer(string IP);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AddStationToSubscribersList", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/AddStationToSubscribersListResponse")]
		void AddStationToSubscribersList(string IP);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/DeleteStationFromSubscribersList", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/DeleteStationFromSubscribersListResponse")]
		void DeleteStationFromSubscribersList(string IP);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetNetworkedDBControlOption", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetNetworkedDBControlOptionResponse")]
		bool GetNetworkedDBControlOption();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetOnlineModeState", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetOnlineModeStateResponse")]
		bool GetOnlineModeState();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetOnlineModeEventId", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetOnlineModeEventIdResponse")]
		int GetOnlineModeEventId();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetNetworkedDatabasePath", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetNetworkedDatabasePathResponse")]
		string GetNetworkedDatabasePath();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckHWKeyConnection", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/CheckHWKeyConnectionResponse")]
		bool CheckHWKeyConnection();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/SaveHWKey", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/SaveHWKeyResponse")]
		void SaveHWKey(string HWKey);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetInfo", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetInfoResponse")]
		Dratara.TimeAndAttendance.ServiceReference1.Info GetInfo();
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/InformOnOnlineEvent", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/InformOnOnlineEventResponse")]
		void InformOnOnlineEvent(int evid);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/InformOnOnlineModeState", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/InformOnOnlineModeStateResponse")]
		void InformOnOnlineModeState(bool onoff, int eventId);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetCommServerIP", ReplyAction="http://tempuri.org/IRCP2NetworkedWSMgrWCF/GetCommServerIPResponse")]
		string GetCommServerIP();
	}
}
