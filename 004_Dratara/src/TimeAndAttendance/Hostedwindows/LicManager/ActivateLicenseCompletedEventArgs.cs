namespace Dratara.TimeAndAttendance.Hostedwindows.LicManager
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17626")]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class ActivateLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ActivateLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
