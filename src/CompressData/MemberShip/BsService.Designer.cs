namespace CompressData.MemberShip {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BsServiceSoap", Namespace="http://tempuri.org/")]
    public partial class BsService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback checkUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckUserNameToCreateFKSOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkUserSalaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkUserTaklifiOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public BsService() {
            this.Url = "http://203.0.113.10:8080/bsservice.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event checkUserCompletedEventHandler checkUserCompleted;
        
        /// <remarks/>
        public event CheckUserNameToCreateFKSCompletedEventHandler CheckUserNameToCreateFKSCompleted;
        
        /// <remarks/>
        public event checkUserSalaryCompletedEventHandler checkUserSalaryCompleted;
        
        /// <remarks/>
        public event checkUserTaklifiCompletedEventHandler checkUserTaklifiCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/checkUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RegistrationData checkUser(string username, string password, string wsusername, string wspassword, int appType) {
            object[] results = this.Invoke("checkUser", new object[] {
                        username,
                        password,
                        wsusername,
                        wspassword,
                        appType});
            return ((RegistrationData)(results[0]));
        }
        
        /// <remarks/>
        public void checkUserAsync(string username, string password, string wsusername, string wspassword, int appType) {
            this.checkUserAsync(username, password, wsusername, wspassword, appType, null);
        }
        
        /// <remarks/>
        public void checkUserAsync(string username, string password, string wsusername, string wspassword, int appType, object userState) {
            if ((this.checkUserOperationCompleted == null)) {
                this.checkUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckUserOperationCompleted);
            }
            this.InvokeAsync("checkUser", new object[] {
                        username,
                        password,
                        wsusername,
                        wspassword,
                        appType}, this.checkUserOperationCompleted, userState);
        }
        
        private void OncheckUserOperationCompleted(object arg) {
            if ((this.checkUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkUserCompleted(this, new checkUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckUserNameToCreateFKS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RegistrationData CheckUserNameToCreateFKS(string username, string wsusername, string wspassword, int apptype) {
            object[] results = this.Invoke("CheckUserNameToCreateFKS", new object[] {
                        username,
                        wsusername,
                        wspassword,
                        apptype});
            return ((RegistrationData)(results[0]));
        }
        
        /// <remarks/>
        public void CheckUserNameToCreateFKSAsync(string username, string wsusername, string wspassword, int apptype) {
            this.CheckUserNameToCreateFKSAsync(username, wsusername, wspassword, apptype, null);
        }
        
        /// <remarks/>
        public void CheckUserNameToCreateFKSAsync(string username, string wsusername, string wspassword, int apptype, object userState) {
            if ((this.CheckUserNameToCreateFKSOperationCompleted == null)) {
                this.CheckUserNameToCreateFKSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckUserNameToCreateFKSOperationCompleted);
            }
            this.InvokeAsync("CheckUserNameToCreateFKS", new object[] {
                        username,
                        wsusername,
                        wspassword,
                        apptype}, this.CheckUserNameToCreateFKSOperationCompleted, userState);
        }
        
        private void OnCheckUserNameToCreateFKSOperationCompleted(object arg) {
            if ((this.CheckUserNameToCreateFKSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckUserNameToCreateFKSCompleted(this, new CheckUserNameToCreateFKSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/checkUserSalary", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RegistrationData checkUserSalary(string username, string password, string wsusername, string wspassword, string ip) {
            object[] results = this.Invoke("checkUserSalary", new object[] {
                        username,
                        password,
                        wsusername,
                        wspassword,
                        ip});
            return ((RegistrationData)(results[0]));
        }
        
        /// <remarks/>
        public void checkUserSalaryAsync(string username, string password, string wsusername, string wspassword, string ip) {
            this.checkUserSalaryAsync(username, password, wsusername, wspassword, ip, null);
        }
        
        /// <remarks/>
        public void checkUserSalaryAsync(string username, string password, string wsusername, string wspassword, string ip, object userState) {
            if ((this.checkUserSalaryOperationCompleted == null)) {
                this.checkUserSalaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckUserSalaryOperationCompleted);
            }
            this.InvokeAsync("checkUserSalary", new object[] {
                        username,
                        password,
                        wsusername,
                        wspassword,
                        ip}, this.checkUserSalaryOperationCompleted, userState);
        }
        
        private void OncheckUserSalaryOperationCompleted(object arg) {
            if ((this.checkUserSalaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkUserSalaryCompleted(this, new checkUserSalaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/checkUserTaklifi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RegistrationData checkUserTaklifi(string username, string password, string wsusername, string wspassword, string ip) {
            object[] results = this.Invoke("checkUserTaklifi", new object[] {
                        username,
                        password,
                        wsusername,
                        wspassword,
                        ip});
            return ((RegistrationData)(results[0]));
        }
        
        /// <remarks/>
        public void checkUserTaklifiAsync(string username, string password, string wsusername, string wspassword, string ip) {
            this.checkUserTaklifiAsync(username, password, wsusername, wspassword, ip, null);
        }
        
        /// <remarks/>
        public void checkUserTaklifiAsync(string username, string password, string wsusername, string wspassword, string ip, object userState) {
            if ((this.checkUserTaklifiOperationCompleted == null)) {
                this.checkUserTaklifiOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckUserTaklifiOperationCompleted);
            }
            this.InvokeAsync("checkUserTaklifi", new object[] {
                        username,
                        password,
                        wsusername,
                        wspassword,
                        ip}, this.checkUserTaklifiOperationCompleted, userState);
        }
        
        private void OncheckUserTaklifiOperationCompleted(object arg) {
            if ((this.checkUserTaklifiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkUserTaklifiCompleted(this, new checkUserTaklifiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RegistrationData {
        
        private string mobileNoField;
        
        private string moadyNameField;
        
        private string branchCodeField;
        
        private string tprIDField;
        
        private string followCodeField;
        
        private string userNameField;
        
        private string companyNameField;
        
        private string oldEconomicNoField;
        
        private string newEconomicNoField;
        
        private string nationalCodeField;
        
        private string taxPayerTypeField;
        
        private string postalCodeField;
        
        private string stateField;
        
        private string countryField;
        
        private string cityField;
        
        private string telCodeField;
        
        private string telNoField;
        
        private string faxNoField;
        
        private string registrationNoField;
        
        private string hozehField;
        
        private string addressField;
        
        private string loginStatusField;
        
        private string provisionField;
        
        private string taxOfficeCodeField;
        
        private string proNameField;
        
        private string couNameField;
        
        private string citNameField;
        
        private string branchparentNationalCodeField;
        
        private string isBranchField;
        
        private string proIdRALVALORField;
        
        private string ownerShipTypeDescField;
        
        private string ownerShipTypeCodeField;
        
        private string isInBlackListField;
        
        /// <remarks/>
        public string MobileNo {
            get {
                return this.mobileNoField;
            }
            set {
                this.mobileNoField = value;
            }
        }
        
        /// <remarks/>
        public string MoadyName {
            get {
                return this.moadyNameField;
            }
            set {
                this.moadyNameField = value;
            }
        }
        
        /// <remarks/>
        public string BranchCode {
            get {
                return this.branchCodeField;
            }
            set {
                this.branchCodeField = value;
            }
        }
        
        /// <remarks/>
        public string TprID {
            get {
                return this.tprIDField;
            }
            set {
                this.tprIDField = value;
            }
        }
        
        /// <remarks/>
        public string FollowCode {
            get {
                return this.followCodeField;
            }
            set {
                this.followCodeField = value;
            }
        }
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        /// <remarks/>
        public string OldEconomicNo {
            get {
                return this.oldEconomicNoField;
            }
            set {
                this.oldEconomicNoField = value;
            }
        }
        
        /// <remarks/>
        public string NewEconomicNo {
            get {
                return this.newEconomicNoField;
            }
            set {
                this.newEconomicNoField = value;
            }
        }
        
        /// <remarks/>
        public string NationalCode {
            get {
                return this.nationalCodeField;
            }
            set {
                this.nationalCodeField = value;
            }
        }
        
        /// <remarks/>
        public string TaxPayerType {
            get {
                return this.taxPayerTypeField;
            }
            set {
                this.taxPayerTypeField = value;
            }
        }
        
        /// <remarks/>
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        /// <remarks/>
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string TelCode {
            get {
                return this.telCodeField;
            }
            set {
                this.telCodeField = value;
            }
        }
        
        /// <remarks/>
        public string TelNo {
            get {
                return this.telNoField;
            }
            set {
                this.telNoField = value;
            }
        }
        
        /// <remarks/>
        public string FaxNo {
            get {
                return this.faxNoField;
            }
            set {
                this.faxNoField = value;
            }
        }
        
        /// <remarks/>
        public string RegistrationNo {
            get {
                return this.registrationNoField;
            }
            set {
                this.registrationNoField = value;
            }
        }
        
        /// <remarks/>
        public string Hozeh {
            get {
                return this.hozehField;
            }
            set {
                this.hozehField = value;
            }
        }
        
        /// <remarks/>
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string LoginStatus {
            get {
                return this.loginStatusField;
            }
            set {
                this.loginStatusField = value;
            }
        }
        
        /// <remarks/>
        public string Provision {
            get {
                return this.provisionField;
            }
            set {
                this.provisionField = value;
            }
        }
        
        /// <remarks/>
        public string TaxOfficeCode {
            get {
                return this.taxOfficeCodeField;
            }
            set {
                this.taxOfficeCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ProName {
            get {
                return this.proNameField;
            }
            set {
                this.proNameField = value;
            }
        }
        
        /// <remarks/>
        public string CouName {
            get {
                return this.couNameField;
            }
            set {
                this.couNameField = value;
            }
        }
        
        /// <remarks/>
        public string CitName {
            get {
                return this.citNameField;
            }
            set {
                this.citNameField = value;
            }
        }
        
        /// <remarks/>
        public string BranchparentNationalCode {
            get {
                return this.branchparentNationalCodeField;
            }
            set {
                this.branchparentNationalCodeField = value;
            }
        }
        
        /// <remarks/>
        public string IsBranch {
            get {
                return this.isBranchField;
            }
            set {
                this.isBranchField = value;
            }
        }
        
        /// <remarks/>
        public string ProIdRALVALOR {
            get {
                return this.proIdRALVALORField;
            }
            set {
                this.proIdRALVALORField = value;
            }
        }
        
        /// <remarks/>
        public string OwnerShipTypeDesc {
            get {
                return this.ownerShipTypeDescField;
            }
            set {
                this.ownerShipTypeDescField = value;
            }
        }
        
        /// <remarks/>
        public string OwnerShipTypeCode {
            get {
                return this.ownerShipTypeCodeField;
            }
            set {
                this.ownerShipTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        public string IsInBlackList {
            get {
                return this.isInBlackListField;
            }
            set {
                this.isInBlackListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class checkUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal checkUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RegistrationData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegistrationData)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckUserNameToCreateFKSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckUserNameToCreateFKSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RegistrationData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegistrationData)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class checkUserSalaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal checkUserSalaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RegistrationData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegistrationData)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class checkUserTaklifiCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal checkUserTaklifiCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RegistrationData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegistrationData)(this.results[0]));
            }
        }
    }
}
