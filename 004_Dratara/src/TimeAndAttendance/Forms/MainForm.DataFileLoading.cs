/*
 * Opens a time-and-attendance data file, brings it up to the current schema, and maintains the
 * recent-files menu along with two database maintenance commands. LoadData checks that the file
 * exists and reads the DatabaseInfo key/value table, asking for a password if the default one is
 * rejected. It then applies fixes that depend on the file's version, hands files whose appVersion
 * starts with "1" to MakeDatabaseCompliantWithNewestVersion for conversion, and converts older
 * dbversion files by exporting to XML, importing into a template copy and keeping a dated backup.
 * Only after operator login succeeds does it set DataFileName and FileEncrypted. SetAppVersionInfo
 * and SetFileEncryptedInfo refill or change the same shared databaseInfoDataSet rows that LoadData
 * reads. The recent-files list lives in recentFiles, is mirrored into numbered menu items, and is
 * saved in settings as a '|'-separated string.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Dratara.TimeAndAttendance.Data;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.ImportExport;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
	public partial class MainForm : Form, OnlineModeHandling.IOnlineModeClientForm
	{
		/// <summary>
		/// Returns true only when the file was opened, converted if needed, and an operator logged
		/// in. Handled failures show a message and return false. Exceptions outside the caught
		/// blocks, such as a non-numeric dbversion, reach the caller after the wait cursor is
		/// reset.
		/// </summary>
		private bool LoadData(string dataFileName) // bool.true - poprawnie wczytano dane, bool.false - anulowanie/niepowodzenie wczytywania
		{
			// ustawianie eksperymentalnych flag
			RACSControllersSDK.EGTPProxy.SetTestMode(false);
			// Debug mode is on only when the process arguments contain exactly /RACS_DEBUG.
			RACSControllersSDK.EGTPProxy.SetRacsDebug(_args.Contains("/RACS_DEBUG"));

			// The DEMO key is replaced by the culture-specific demo path before the existence
			// check, so a recent-file entry stored as the key resolves to a real file.
			if (dataFileName == DEMO) dataFileName = GetDemoPath();
			if (!File.Exists(dataFileName))
			{
				MessageBox.Show(Strings.Misc.m105, Strings.Misc.m253, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// A missing file is removed from the recent list so the menu stops offering it.
				RemoveFromRecentFiles(dataFileName);
				return false;
			}
			// Every load starts with the default password; it is replaced only when reading
			// DatabaseInfo is rejected and the user enters another one.
			DatabasePassword = DRATARA;
			_ci = new CultureInfo(Properties.Settings.Default.UICultureName);
			SetWaitCursor(true);

			try
			{
				string connectionString = Connection.GetConnectionString(dataFileName, DatabasePassword);
				// Only an open log connection is closed and repointed to the new file; a closed
				// one keeps its current connection string here.
				if (logTableAdapter.Connection.State == ConnectionState.Open)
				{
					logTableAdapter.Connection.Close();
					logTableAdapter.Connection.ConnectionString = connectionString;
				}
				try
				{
					// Reading DatabaseInfo also tests the password: an invalid-password exception
					// leads to the password dialog, while any other database error ends the load.
					databaseInfoDataSet.FillViewDataSet(new OleDbConnection(connectionString));
				}
				catch (DatabaseInvalidPasswordException)
				{
					var dbp = new DBPassword(databaseInfoDataSet, dataFileName);
					DialogHostForm dhf = new DialogHostForm(dbp);
					try
					{
						dhf.Text = Strings.Misc.m106;
						if (dhf.ShowDialog() == DialogResult.OK)
						{
							// After OK the entered password is kept and the connection string is
							// rebuilt with it; cancelling the dialog ends the load.
							DatabasePassword = dbp.Password;
							connectionString = Connection.GetConnectionString(dataFileName, DatabasePassword);
						}
						else
							return false;
					}
					finally
					{
						dhf.Dispose();
					}
				}
				catch (DatabaseErrorException ex)
				{
					ShowError(ex.Message);
					return false;
				}

				// The encryption flag is read before any conversion so it can be written back to a
				// converted copy and stored in FileEncrypted at the end.
				bool fileEncrypted = GetFileEncryptedInfo();

				DataRow[] drs = databaseInfoDataSet.DatabaseInfo.Select("Key = 'dbversion'");
				DatabaseInfoDataSet.DatabaseInfoRow drI = ((DatabaseInfoDataSet.DatabaseInfoRow)drs[0]);
				// The first dbversion row is parsed as an integer. For example, "10" gives 10,
				// which enables the appVersion checks below and decides the conversion branch
				// further down.
				int databaseVersion = int.Parse(drI.Val);
				string openingAppVersion = null;

				// appVersion is optional; openingAppVersion stays null when the row is missing or
				// appears more than once.
				drs = databaseInfoDataSet.DatabaseInfo.Select("Key = 'appVersion'");
				drI = null;
				if (drs.Length == 1)
				{
					drI = ((DatabaseInfoDataSet.DatabaseInfoRow)drs[0]);
					openingAppVersion = drI.Val;
				}

				#region YELLOW (version 1.2.....) if oversion < 11 FLAW WARNIIIING

				// Set when a version-10 file from an affected appVersion was handled. It later
				// causes the running assembly's version to be written into the file, so a later
				// open no longer matches these appVersion checks.
				bool askedToChContDates = false;

				if (databaseVersion == 10)
				{
					// Cancel ends the load; OK continues and marks the file for the appVersion
					// rewrite.
					if (openingAppVersion == "1.2.0.3")
					{
						string message = "UWAGA! Proszę przeczytać uważnie!\n\nWykryto że otwierany plik danych został utworzony w wersji programu 1.2.0.3 posiadającej błąd konwersji pliku danych. W trakcie tej konwersji mogły powstać błędy powodujące nieprawidłowe przypisanie absencji, wymiarów urlopów i korekt kalendarza pracowników. Jeśli otwierany plik został konwertowany i zawierał wymienione dane, proszę wykonać poniższe kroki.\n\nSPOSÓB NAPRAWY:\n\nPrzed konwersją została utworzona kopia pliku danych .rt2 (w postaci: NazwaPliku_Data_Godzina_backup.rt2) w tym samym folderze co plik oryginalny. Bardzo prosimy o otwarcie tej kopii bezpieczeństwa. Nastąpi poprawna konwersja do nowej wersji programu.\n\nKliknij [ANULUJ] (zalecane) aby przerwać otwieranie i wczytać kopię (backup).\n\nKliknij [OK] jeśli chcesz mimo wszystko używać obecnej wersji (komunikat nie pojawi się ponownie).";
						if (MessageBox.Show(message, "UWAGA. Możliwy błąd konwersji.", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) ==
							DialogResult.OK)
						{
							askedToChContDates = true;
						}
						else return false;
					}
					if (openingAppVersion == "1.2.0.4")
					{
						string message = Strings.Misc.m536;
						MessageBox.Show(message, Strings.Misc.m537, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						askedToChContDates = true;
					}
					if (openingAppVersion != null && new Version(openingAppVersion) <= new Version(1, 2, 0, 5))
					{
						try
						{
							// Operators are loaded with a separate adapter pointed at the current
							// connection string, not through the form's usual data layer.
							OperatorsDataSetTableAdapters.OperatorsTableAdapter opta =
								new OperatorsDataSetTableAdapters.OperatorsTableAdapter();
							opta.Connection.ConnectionString = connectionString;
							opta.Fill(operatorsDataSet.Operators);
							// Removes the ".Browse" suffix after each of the five report
							// permission keys; for example, Reports_Employees + ".Browse" becomes
							// Reports_Employees. Replace changes every occurrence and leaves other
							// entries alone.
							string s = ".Browse";
							foreach (OperatorsDataSet.OperatorsRow opr in operatorsDataSet.Operators)
							{
								string ps = opr.IsPermissionsNull() ? string.Empty : opr.Permissions;
								if (!string.IsNullOrEmpty(ps))
								{
									ps = ps.Replace(PermisionsConsts.Reports_Calendars + s, PermisionsConsts.Reports_Calendars);
									ps = ps.Replace(PermisionsConsts.Reports_ControlPoints + s, PermisionsConsts.Reports_ControlPoints);
									ps = ps.Replace(PermisionsConsts.Reports_EmployeeGroups + s, PermisionsConsts.Reports_EmployeeGroups);
									ps = ps.Replace(PermisionsConsts.Reports_Employees + s, PermisionsConsts.Reports_Employees);
									ps = ps.Replace(PermisionsConsts.Reports_PassEvents + s, PermisionsConsts.Reports_PassEvents);

									opr.Permissions = ps;
								}
							}
							// Writes the changed rows back. Any failure in reading, rewriting or
							// saving is swallowed, and the file is still marked for the appVersion
							// rewrite.
							opta.Update(operatorsDataSet.Operators);
						}
						catch { }
						askedToChContDates = true;
					}
				}

				#endregion
				
				bool rcp1dataFileOpened = false;

				// Any appVersion starting with "1" counts as an RCP-1 file; a null appVersion
				// does not.
				if (CheckIfDBaseIsFromRCP_1(openingAppVersion))
				{
					rcp1dataFileOpened = true;
					if (!(MessageBox.Show(Strings.Misc.m719, Strings.Misc.m108, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK))
					{
						return false;
					}
				}

				try
				{
					// dataFileName is passed by ref. When the conversion succeeds it becomes the
					// converted file's path, so the code below, the login and DataFileName all use
					// the new file.
					MakeDatabaseCompliantWithNewestVersion(connectionString, rcp1dataFileOpened, ref dataFileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					return false;
				}

				#region MUTUALLY EXCLUSIVE IF CLAUSES

				// databaseVersion is the value read before the upgrade call above, so this branch
				// follows the file's version as it was opened.
				if (databaseVersion < Dratara.TimeAndAttendance.DataSets.DatabaseInfoDataSet.CURRENT_DBVERSION)
				{
					// Files below dbversion 5 are refused and removed from the recent list.
					if (databaseVersion < 5)
					{
						MessageBox.Show("W wersji rozwojowej (testowej) nie jest wspierana kompatybilność wsteczna plików poniżej wersji 1.0.0.13.\nUżyj polecenia Plik/Nowy aby założyć nowy plik danych.", "Niekompatybilna wersja pliku", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						RemoveFromRecentFiles(dataFileName);
						return false;
					}
					if (MessageBox.Show(Strings.Misc.m107, Strings.Misc.m108, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
					{

						#region step 1. Wczytanie pliku zawierajacego konieczne tylko dane z pliku bazowego
						// 1. Wczytanie pliku zawierajacego konieczne tylko dane z pliku bazowego
						string templateFileName = GetFileNamePathFromCurrentCulture(TEMPLATE);
						#endregion

						#region step 2. Zrobienie backup'u pliku .rt2
						ProgressForm wf = null;
						try
						{
							wf = new ProgressForm();
							wf.Show();
							wf.Refresh();

							this.Enabled = false;
							string tempFileName = string.Empty;
							string templateFileCopy = string.Empty;
							// The backup sits next to the original and carries the current short
							// date and time. File.Copy does not overwrite, so an existing backup
							// with the same name makes the copy fail.
							string backupDBFileName = GetBackupFileName(dataFileName);
							try
							{
								File.Copy(dataFileName, backupDBFileName);
							}
							catch (Exception ex)
							{
								wf.Dispose();
								this.Enabled = true;
								// The progress form is disposed and the main form re-enabled
								// before rethrowing; the outer catch then shows the wrapped
								// message and ends the load.
								throw new Exception(Strings.Misc.m917 + ex.Message);
							}
							#endregion

							#region Step 3 fold

							try
							{
								// 3a. Exports to XML
								tempFileName = Path.GetTempFileName();
								// GetTempFileName creates an empty file; deleting it leaves a
								// unique, unused name for the export to write.
								File.Delete(tempFileName);
								using (OleDbConnection conn = new OleDbConnection(Connection.GetConnectionString(dataFileName, DatabasePassword)))
								{
									// The whole file is exported to XML, with progress reported to
									// the progress form.
									ExportTAData.ExportDrataraTAXml(tempFileName, conn, true, true, true,
									  new ImportExport.ProgressEvent(wf.OnProgressEvent));
								}

								// 3b. Copy template file
								templateFileCopy = Path.GetTempFileName();
								File.Delete(templateFileCopy);
								// Overwrite is allowed because the name was reserved and then
								// deleted just above.
								File.Copy(templateFileName, templateFileCopy, true);

								// 3c. Close DataBase
								CloseDatabase();

								// 3d. Imports (wymiana danych z pliku tymczasowego do bazy danych)
								OperatorLogin = "ADMIN";
								// The fresh template copy is opened with the default password, not
								// the user's.
								string conStrAfterConv = Connection.GetConnectionString(templateFileCopy, DRATARA);
								string problemsInfo = string.Empty;
								using (OleDbConnection conn = new OleDbConnection(conStrAfterConv))
								{
									// ReplaceExistingDuplicates makes imported rows replace
									// template rows that match them.
									ImportTAData.ImportAll(tempFileName, conn, MergingDuplicatesOptions.ReplaceExistingDuplicates, true, new ImportExport.ProgressEvent(wf.OnProgressEvent), false, ref problemsInfo);
								}

								// 3e. Compact converted database
								CloseDatabase();
								OleDbConnection.ReleaseObjectPool();
								GC.Collect();
								// Releasing pooled OLE DB connections, collecting and pausing two
								// seconds comes before compaction, which needs the file not to be
								// held open. The compact step applies the user's password and the
								// original encryption flag to the copy.
								System.Threading.Thread.Sleep(2000);
								AccessDatabaseTools.CompactAccessDB(conStrAfterConv, templateFileCopy, fileEncrypted, DatabasePassword);

								// 3f. Set ConnectionString to new database
								connectionString = Connection.GetConnectionString(templateFileCopy, DatabasePassword);

								// 3g. Set database info in DatabaseInfo table
								databaseInfoDataSet.FillViewDataSet(new OleDbConnection(connectionString));
								// The DatabaseInfo data is refilled from the converted copy,
								// stamped with the running version, and given back the original
								// encryption flag.
								SetAppVersionInfo(templateFileCopy);
								SetFileEncryptedInfo(templateFileCopy, fileEncrypted);

								// 3h. Overwrite .rt2 database with backup
								File.Copy(templateFileCopy, dataFileName, true);
								wf.Close();
								MessageBox.Show(Strings.Misc.m451 + " " + backupDBFileName, Strings.Misc.m452,
									MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							catch
							{
								throw;
							}
							finally
							{
								wf.Dispose();

								this.Enabled = true;

								//clear temp files
								if (File.Exists(tempFileName)) File.Delete(tempFileName);
								if (File.Exists(templateFileCopy)) File.Delete(templateFileCopy);
							}
							#endregion
						}
						catch (UserBreakException)
						{
							// A UserBreakException ends the load with a notice instead of an error
							// message; the database is closed in both cases.
							CloseDatabase();
							MessageBox.Show(Strings.Misc.m453, Strings.Misc.m113, MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk);
							return false;
						}
						catch (Exception ex)
						{
							CloseDatabase();
							MessageBox.Show(Strings.Misc.m454 + ex.Message, Strings.Misc.m099,
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
					}
					else
						return false;
				}
				else
					if (databaseVersion > Dratara.TimeAndAttendance.DataSets.DatabaseInfoDataSet.CURRENT_DBVERSION)
					{
						// Files newer than this build's CURRENT_DBVERSION are refused.
						MessageBox.Show(Strings.Misc.m109, Strings.Misc.m110, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}

				#endregion

				if (askedToChContDates)
					SetAppVersionInfo(dataFileName);

				// The login dialog uses the final path, which may be the converted file.
				// OperatorLogin and OperatorID change only on OK.
				OperatorLoginForm olf = new OperatorLoginForm(dataFileName);
				try
				{
					if (olf.ShowDialog() == DialogResult.OK)
					{
						OperatorLogin = olf.Login;
						OperatorID = olf.OperatorID;
						this.Refresh();
					}
					else
						return false;
				}
				finally
				{
					olf.Dispose();
				}

				// These fields are committed only here, so every earlier return leaves the
				// previously loaded file's state untouched.
				DataFileName = dataFileName;
				FileEncrypted = fileEncrypted;
			}
			finally
			{
				SetWaitCursor(false);
			}

			// Runs after the finally block, so the log entry is written after the wait cursor has
			// been reset.
			AddLogItem(LogItemType.Application, 111, OperatorLogin);

			return true;
		}

		private bool CheckIfDBaseIsFromRCP_1(string openingAppVersion)
		{
			return openingAppVersion != null && openingAppVersion.Substring(0, 1) == "1";
		}

		/// <summary>
		/// For rcp_1 files, converts into a template-based file through the background worker;
		/// then, for any file, runs the schema upgrade, updates admin privileges and stamps
		/// appVersion. An early return in the conversion skips the upgrade and leaves dataFName
		/// unchanged.
		/// </summary>
		private void MakeDatabaseCompliantWithNewestVersion(string conStr, bool rcp_1, ref string dataFName)
		{
			if (rcp_1)
			{
				bool success = false;
					string backupDBFileName = GetBackupFileName(dataFName);
					try
					{
						File.Copy(dataFName, backupDBFileName);
					}
					catch (Exception ex)
					{
						// A failed backup is wrapped with the m917 prefix and rethrown, so
						// LoadData shows it and ends the load before anything is converted.
						throw new Exception(Strings.Misc.m917 + ex.Message);
					}
					success = true;

					if (success) {

						#region Step 2.  Przerobienie dbase'u na nowszy za pomocą template'u
						string newDataFile = MakeNewDatafileNameFromOld(dataFName);
						// Copy overwrites whatever already exists at the target path.
						File.Copy(GetFileNamePathFromCurrentCulture(TEMPLATE), newDataFile, true);
						CloseDatabase();

						OperatorLogin = "ADMIN";

						string conStrAfterConv = Connection.GetConnectionString(newDataFile, DRATARA);

						try
						{
							SetWaitCursor(true);
							_wf.Title = Dratara.TimeAndAttendance.Strings.Misc.m756;
							_wf.WarningMessage = Dratara.TimeAndAttendance.Strings.Misc.m757;
							// These fields are set before the worker starts. The success flag is
							// reset so that only a run which sets it counts as successful.
							_RCP1DataImportSuccessful = false;
							_newConnectionString = conStrAfterConv;
							_currentConnectionstring = conStr;
							ConvertDataBasesBkWorker.RunWorkerAsync();
							_wf.Counter = 0;
							_wf.Progress = 0;
							// Pumps window messages until _backgroundWorkerBusy clears, then shows
							// the progress dialog modally.
							while (_backgroundWorkerBusy)
							{
								Application.DoEvents();
							}
							try
							{
								DialogResult dr = _wf.ShowDialog();
								if (dr == DialogResult.OK)
								{
									StatusLabel.Text = Dratara.TimeAndAttendance.Strings.Misc.m048;
									Application.DoEvents();
								}
							}
							catch (Exception eX)
							{
								MessageBox.Show(eX.Message);
								return;
							}
							// Returning without an exception lets LoadData carry on with the
							// unconverted path. The wait cursor is later reset by LoadData's
							// finally block.
							if (!_RCP1DataImportSuccessful)
							{
								return;
							}
							// From here on, the upgrade runs on the new file, and LoadData
							// receives its path through the ref parameter.
							conStr = conStrAfterConv;
							dataFName = newDataFile;
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message);
							return;
						}

						SetWaitCursor(false);

						#endregion
					}
			}



			using (OleDbConnection conn = new OleDbConnection(conStr))
			{
				if (conn.State != ConnectionState.Open)
				{
					// This open connection is used only for the admin privilege update;
					// TryInitiateDataLayer receives the connection string itself.
					conn.Open();
				}
				try
				{
					// Schema upgrade and admin-privilege update both run against the possibly
					// converted file; any failure here goes to the caller without setting appVersion.
					TryInitiateDataLayer(conStr);
					_dbq.MakeCompliantWithNewestDBVersion();
					_dbq.RefreshDataLayer();
                    Dratara.TimeAndAttendance.Security.Permissions.UpdateAdminPrivilegesToAllGroups(conn);
					_dbq.CloseDataLayer();

					// appVersion is stamped only after every upgrade step succeeds; any exception
					// skips it and is rethrown to LoadData.
					SetAppVersionInfo(dataFName);
				}
				catch (Exception)
				{
					if (conn.State != ConnectionState.Closed)
					{
						conn.Close();
						conn.Dispose();
					}
					throw;
				}
				finally
				{
					if (conn.State != ConnectionState.Closed)
					{
						conn.Close();
						conn.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Maps an exact ".rta" extension to the same directory and name with ".rt2". Any other
		/// extension, including ".RTA", returns the path unchanged.
		/// </summary>
		private string MakeNewDatafileNameFromOld(string dataFName)
		{
			string exte = Path.GetExtension(dataFName);

			string extensTo;
			const string Rta_ = ".rta";
			const string Rt_2 = ".rt2";
			if (exte == Rta_)
			{
				extensTo = Rt_2;
				string dir = Path.GetDirectoryName(dataFName);
				string filenameNew = Path.GetFileNameWithoutExtension(dataFName);
				string pathName = string.Format("{0}{1}{2}{3}", dir, Path.DirectorySeparatorChar, filenameNew, Rt_2);
				
				return pathName;
			}
			else
				return dataFName;
		}

		/// <summary>
		/// Builds name_shortdate_shorttime_backup.ext in the original's directory using the current
		/// culture. Characters that are not valid in file names, such as ':' in a time or '/' in a
		/// date, become '.'.
		/// </summary>
		private string GetBackupFileName(string dataFileName)
		{
			DateTime now = DateTime.Now;
			string filename = Path.GetFileNameWithoutExtension(dataFileName) + "_" + now.ToShortDateString() + "_" + now.ToShortTimeString() + "_backup" + Path.GetExtension(dataFileName);
			char[] badFilenameChars = Path.GetInvalidFileNameChars();
			foreach (char c in badFilenameChars)
				filename = filename.Replace(c, '.');

			return Path.GetDirectoryName(dataFileName) + Path.DirectorySeparatorChar + filename;
		}

		/// <summary>
		/// Reads whatever DatabaseInfo currently holds on the main form instance; returns an empty
		/// string when the DBGUID row is missing or appears more than once.
		/// </summary>
		public static string GetDBGuid()
		{
			DataRow[] drs = _mainFormRef.databaseInfoDataSet.DatabaseInfo.Select("Key = 'DBGUID'");
			if (drs.Length == 1)
			{
				DatabaseInfoDataSet.DatabaseInfoRow dr = ((DatabaseInfoDataSet.DatabaseInfoRow)drs[0]);
				return dr.Val;
			}
			return string.Empty;
		}

		/// <summary>
		/// True only when exactly one 'encrypted' row exists and its value parses as true
		/// (bool.Parse ignores case). A missing row gives false, and text that is not a boolean
		/// throws.
		/// </summary>
		private bool GetFileEncryptedInfo()
		{
			DataRow[] drs = databaseInfoDataSet.DatabaseInfo.Select("Key = 'encrypted'");
			if (drs.Length == 1)
			{
				DatabaseInfoDataSet.DatabaseInfoRow dr = ((DatabaseInfoDataSet.DatabaseInfoRow)drs[0]);
				if (bool.Parse(dr.Val))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Updates or adds the row in memory, then saves the whole DatabaseInfo table to the given
		/// file. Any other pending changes in that table are written as well.
		/// </summary>
		private void SetFileEncryptedInfo(string dataFileName, bool fileEncrypted)
		{
			DataRow[] drs = databaseInfoDataSet.DatabaseInfo.Select("Key = 'encrypted'");
			if (drs.Length == 1)
			{
				DatabaseInfoDataSet.DatabaseInfoRow dr = ((DatabaseInfoDataSet.DatabaseInfoRow)drs[0]);
				dr.Val = fileEncrypted.ToString();
			}
			else
			{
				databaseInfoDataSet.DatabaseInfo.AddDatabaseInfoRow("encrypted", fileEncrypted.ToString());
			}
			string conStr = Connection.GetConnectionString(dataFileName, DatabasePassword);
			DatabaseInfoDataSetTableAdapters.DatabaseInfoTableAdapter dbia = DatabaseInfoDataSet.GetDatabaseInfoTableAdapter(new OleDbConnection(conStr));
			dbia.Update(databaseInfoDataSet.DatabaseInfo);
		}

		/// <summary>
		/// Refills DatabaseInfo from the target file before editing, so the running assembly's
		/// version goes into that file's rows. Failures while saving are swallowed.
		/// </summary>
		private void SetAppVersionInfo(string dataFileName)
		{
			string appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

			string conStr = Connection.GetConnectionString(dataFileName, DatabasePassword);
			using (OleDbConnection conn = new OleDbConnection(conStr))
			{
				databaseInfoDataSet.FillViewDataSet(conn);
				DataRow[] drs = databaseInfoDataSet.DatabaseInfo.Select("Key = 'appVersion'");
				if (drs.Length == 1)
				{
					DatabaseInfoDataSet.DatabaseInfoRow dr = ((DatabaseInfoDataSet.DatabaseInfoRow)drs[0]);
					dr.Val = appVersion;
				}
				else
				{
					databaseInfoDataSet.DatabaseInfo.AddDatabaseInfoRow("appVersion", appVersion);
				}
				try
				{
					DatabaseInfoDataSetTableAdapters.DatabaseInfoTableAdapter dbia = DatabaseInfoDataSet.GetDatabaseInfoTableAdapter(conn);
					dbia.Update(databaseInfoDataSet.DatabaseInfo);
				}
				catch
				{
				}
			}
		}

		private void syncToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (OleDbConnection conn = new OleDbConnection(GetDatabaseConnectionString()))
			{
				conn.Open();
				ImportForm form = new ImportForm(conn);
				// A null sender marks a call from code rather than from the menu, and the import
				// form then starts on the ImportConfig action.
				if (sender == null)
				{
					form.StartOnActionType = ImportForm.ActionType.ImportConfig;
				}
				try
				{
					if (form.ShowDialog() == DialogResult.OK) RefreshNavigationTree();
				}
				catch (Exception)
				{
					RefreshNavigationTree(); //EXCEPTION POSSIBLE (eg. invalid operator permissions)
				}
				form.Dispose();
			}
		}

		private static string GetDemoPath()
		{
			return GetFileNamePathFromCurrentCulture(DEMO);
		}

		/// <summary>
		/// Removing any existing entry before inserting keeps each path in the list once;
		/// insertFirst moves it to the top, otherwise it goes to the end.
		/// </summary>
		private void AddToRecentFiles(string fileName, bool insertFirst)
		{
			//store DEMO database under its key, not its path
			if (fileName == GetDemoPath()) fileName = DEMO;
			int indx = recentFiles.IndexOf(fileName);
			if (indx > -1) recentFiles.RemoveAt(indx);
			if (insertFirst)
				recentFiles.Insert(0, fileName);
			else
				recentFiles.Add(fileName);
			RefreshRecentFilesMenus();
		}

		private void RemoveFromRecentFiles(string fileName)
		{
			int indx = recentFiles.IndexOf(fileName);
			if (indx > -1) recentFiles.RemoveAt(indx);
			RefreshRecentFilesMenus();
		}

		private void RefreshRecentFilesMenus()
		{
			// Expects menu items named toolStripMenuItem_1 up to RECENT_PROJ_COUNT. With three
			// entries, the first three show paths and the rest are hidden. Entries beyond the
			// count stay in the list and are still saved.
			for (int i = 1; i <= RECENT_PROJ_COUNT; i++)
			{
				var items = toolStripMenuItem6.DropDownItems.Find(string.Format("toolStripMenuItem_{0}", i), false);
				ToolStripMenuItem tsmi = (ToolStripMenuItem)items[0];
				if (i > recentFiles.Count)
				{
					tsmi.Text = string.Empty;
					tsmi.Visible = false;
				}
				else
				{
					tsmi.Text = recentFiles[i - 1];
					tsmi.Visible = true;
				}

			}
			toolStripMenuItem6.Enabled = recentFiles.Count > 0;
			OnRefreshRecentFilesMenus();
		}

		private void OnRefreshRecentFilesMenus()
		{
			if (RefreshRecentFilesMenusEvent != null) RefreshRecentFilesMenusEvent(this, EventArgs.Empty);
		}

		private void OnDatabaseFileNameChanged()
		{
			if (DatabaseFileNameChangedEvent != null) DatabaseFileNameChangedEvent(this, EventArgs.Empty);
		}

		/// <summary>
		/// Restores saved entries in order. When none are present the demo entry is added;
		/// AddToRecentFiles refreshes the menus itself, so only the other case calls the refresh
		/// directly.
		/// </summary>
		public static void LoadRecentFiles()
		{
			if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFiles))
			{
				string[] files = Properties.Settings.Default.RecentFiles.Split(new char[] { '|' });
				foreach (string fName in files)
					_mainFormRef.AddToRecentFiles(fName, false);
			}
			if (_mainFormRef.recentFiles.Count == 0)
			{
				string fName = GetDemoPath();
				_mainFormRef.AddToRecentFiles(fName, true);
			}
			else
			{
				_mainFormRef.RefreshRecentFilesMenus();
			}
		}

		private void SaveRecentFiles()
		{
			string sRecFiles = string.Empty;
			foreach (string fName in recentFiles)
			{
				if (!string.IsNullOrEmpty(sRecFiles)) sRecFiles += "|";
				sRecFiles += fName;
			}
			// The value reaches disk only when Settings.Save runs in MainForm_FormClosed.
			Properties.Settings.Default.RecentFiles = sRecFiles;
		}

		internal static List<string> GetRecentFiles()
		{
			return _mainFormRef.recentFiles;
		}

		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			SetWaitCursor(true);
			try
			{
				SaveRecentFiles();
				Properties.Settings.Default.Save();
			}
			finally
			{
				SetWaitCursor(false);
			}
		}

		private void toolStripMenuItem_1_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
			SetWaitCursor(true);
			try
			{
				CloseDatabase();
				// The item text is a path or the DEMO key. If compaction throws, the database is
				// closed and loaded again, showing the login dialog a second time. Auto-import
				// depends on the last load's result.
				bool CONNECTION_SUCCESSFUL_ = LoadData(tsmi.Text);
				try
				{
					CompactDataBase();
				}
				catch
				{
					CloseDatabase();
					CONNECTION_SUCCESSFUL_ = LoadData(tsmi.Text);
				}
				RefreshView();
				if(CONNECTION_SUCCESSFUL_)
					AutoImportRvents();
			}
			finally
			{
				SetWaitCursor(false);
			}
		}

		private void AutoImportRvents()
		{
			// Auto-import is skipped when direct PR602LCD support is enabled. It also requires the
			// AutoImportRCPEvents setting, a loaded file and the ImportPassEvents permission.
			if (Properties.Settings.Default.DirectPR602LCDSupport)
				return;

			using (OleDbConnection conn = new OleDbConnection(GetDatabaseConnectionString()))
			{
				conn.Open();
				if (Properties.Settings.Default.AutoImportRCPEvents)
				{
					bool isDBLoaded = !string.IsNullOrEmpty(DataFileName);
					if (isDBLoaded)
					{
						Permissions permissions = new Permissions(conn, OperatorID, IsOperatorAdmin);
						if (!permissions.ContainsCommand(PermisionsConsts.File_ImportExport_ImportPassEvents))
							return;
					}
					else
						return;
					ImportForm form = new ImportForm(conn);
					form.StartOnActionType = ImportForm.ActionType.AutoImportEventsAfterLogin;
					try
					{
						if (form.ShowDialog() == DialogResult.OK) RefreshNavigationTree();
					}
					catch (Exception)
					{
						RefreshNavigationTree();
					}
					form.Dispose();
				}
			}
		}

		private void toolStripMenuItem8_Click(object sender, EventArgs e)
		{
			documentsContainer1.ShowDocument(typeof(Operators), GetTextFromSender(sender));
		}

		private void passwordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With more than one tab open, only Yes continues; No and Cancel both return before
			// any tabs are closed.
			if (documentsContainer1.TabbedDocs.Items.Count > 1)
			{
				if (MessageBox.Show(
					string.Format("{0}{1}{1}{2}", Strings.Misc.m781, Environment.NewLine, Strings.Misc.m782),
					Strings.Misc.m783, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
			}
			documentsContainer1.CloseAllTabbedDocs(startStripMenuItem6.Text);

			SetDBPassword sdbp = new SetDBPassword();
			DialogHostForm dhf = new DialogHostForm(sdbp);
			dhf.Text = GetTextFromSender(sender);
			string oldFileName = DataFileName;
			string oldPassword = DatabasePassword;
			if (dhf.ShowDialog() == DialogResult.OK)
			{
				SetWaitCursor(true);
				try
				{
					try
					{
						OleDbConnection.ReleaseObjectPool();
						GC.Collect();
						System.Threading.Thread.Sleep(2000);
						// Compacts the file onto itself under the new password, opening it with
						// the old password through a blocking connection. DatabasePassword changes
						// only after the compaction succeeds.
						AccessDatabaseTools.CompactAccessDB(Connection.GetBlockingConnectionString(oldFileName, oldPassword), DataFileName, FileEncrypted, sdbp.NewPassword);
						DatabasePassword = sdbp.NewPassword;
						MessageBox.Show(string.Format("{0}\n\n{1}", Strings.Misc.m112, DataFileName), Strings.Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, Strings.Misc.m114, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				finally
				{
					// The shared connection string is rebuilt after success and after failure
					// alike. Cancelling the dialog changes nothing except the tabs that were
					// already closed.
					Connection.ConnectionString = GetDatabaseConnectionString();
					SetWaitCursor(false);
				}
			}
			dhf.Dispose();
		}
	}
}
