/*
 * Runs the start's licence check against a fresh temporary licence file and a fresh static
 * Program.ProgramLicense for each test, and both are reset at teardown. Each test builds a
 * LicenseOperationHandler or a LicenseValidator over that file and asserts that neither a licence
 * nor an evaluation is granted. The dialog test runs on an STA thread and drives the modal forms
 * with a timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dratara.Licensing;
using Dratara.LicensingServer;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.Licensing;
using NUnit.Framework;

namespace Dratara.Tests.Start
{
    /// <summary>
    /// The licence check of the start (Program.Main): the evaluation registration service and the
    /// licence server are set to 127.0.0.1, where nothing answers, and nothing gets past the check.
    /// </summary>
    [TestFixture]
    public class LicensingTests
    {
        string _file;

        [SetUp]
        public void NewLicence()
        {
            // A GUID in the name keeps tests from sharing a file; the "N" format gives 32 hex
            // digits without hyphens.
            _file = Path.Combine(Path.GetTempPath(), "dratara-licence-" + Guid.NewGuid().ToString("N") + ".lic");
            // The handler works with this static object, and the first test reads its NoInternet
            // flag afterwards.
            Program.ProgramLicense = new LicensingData(1);
        }

        [TearDown]
        public void DeleteFile()
        {
            if (File.Exists(_file))
            {
                // Resetting the attributes first lets File.Delete remove a file that was left
                // read-only.
                File.SetAttributes(_file, FileAttributes.Normal);
                File.Delete(_file);
            }
            Program.ProgramLicense = null;
        }

        [Test]
        public void EvaluationWithTheRegistrationServiceOutOfReachIsNotGranted()
        {
            LicenseOperationHandler handler = new LicenseOperationHandler("www.vendor.example", _file);

            // DateTime.MinValue here means that no evaluation expiry date was obtained.
            Assert.AreEqual(DateTime.MinValue, handler.GetExpiredDateOfEvaluation());
            Assert.IsFalse(handler.EvaluationPossible);
            Assert.IsTrue(Program.ProgramLicense.NoInternet);

            LicensingData evaluation = handler.EvaluateCopy();
            Assert.IsTrue(evaluation.IsEvaluationVersion);
            Assert.IsFalse(evaluation.LicensedOrEvaluationPossible);
            Assert.AreEqual(DateTime.MinValue, evaluation.ExpiredDate);
        }

        [Test]
        public void ExpiredLicenceFileOfAnotherProductIsRefused()
        {
            LicensingData data = new LicensingData(1);
            data.Product = 3;
            data.ProductVersion = 1;
            data.ProductKey = "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAA";
            data.LastStartedDate = DateTime.Now.Date.AddDays(-40);
            data.ExpiredDate = DateTime.Now.Date.AddDays(-10);
            LicensingDataTool.SaveLicensingData(data, _file);

            LicenseValidator validator = Validator();
            // IsLicensed is true for this saved file, so the refusal comes only from
            // CheckProductKey.
            Assert.IsTrue(validator.IsLicensed);
            LicensingData loaded = null;
            LicensingWorkstation workstation = null;
            Assert.IsFalse(validator.CheckProductKey(ref loaded, ref workstation, true, false));
            // The ref argument is filled even though the check fails, which shows that the file
            // was read back with product 3.
            Assert.AreEqual(3, loaded.Product);
        }

        [Test]
        public void LicenceFromALicenceServerOutOfReachIsRefused()
        {
            LicensingData data = new LicensingData(2);
            data.Product = 2;
            data.ProductKey = "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAA";
            data.ExpiredDate = DateTime.MaxValue;
            data.LicServerIP = "127.0.0.1";
            // Nothing listens on port 1 of the loopback address, so the server cannot confirm the
            // licence.
            data.LicServerTCPPort = 1;
            LicensingDataTool.SaveLicensingData(data, _file);

            LicensingData loaded = null;
            LicensingWorkstation workstation = null;
            Assert.IsFalse(Validator().CheckProductKey(ref loaded, ref workstation, true, false));
        }

        [Test, Apartment(ApartmentState.STA)]
        public void AnEmptyProductKeyKeepsTheKeyDialogOpen()
        {
            LicenseOperationHandler handler = new LicenseOperationHandler("www.vendor.example", _file);
            int keyDialogTicks = 0;
            LicensingData licence;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The single workstation key; OK with no key typed, then Cancel (an evaluation).
                timer.Tick += delegate
                {
                    // The last visible open form is the dialog that is currently on top.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible);
                    if (f is LicenseTypeChoiceForm)
                        f.AcceptButton.PerformClick();
                    else if (f is EnterProductKeyForm)
                        (keyDialogTicks++ == 0 ? f.AcceptButton : f.CancelButton).PerformClick();
                };
                timer.Start();
                // EnterLicense shows its dialogs modally, and the timer ticks through their
                // message loop on this same thread.
                licence = handler.EnterLicense();
            }
            Assert.AreEqual(2, keyDialogTicks, "the key dialog stays open after OK");
            Assert.IsFalse(licence.LicensedOrEvaluationPossible);
        }

        LicenseValidator Validator()
        {
            Version version = new Version(1, 0);
            return new LicenseValidator(2, 1, version, version, _file, 3000, "http://www.vendor.example/", 60, 20);
        }
    }
}
