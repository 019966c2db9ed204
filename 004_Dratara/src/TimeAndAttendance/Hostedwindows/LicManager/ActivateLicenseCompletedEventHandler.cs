namespace Dratara.TimeAndAttendance.Hostedwindows.LicManager
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.17626")]
    public delegate void ActivateLicenseCompletedEventHandler(object sender, ActivateLicenseCompletedEventArgs e);
}
