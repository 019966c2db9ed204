/*
 * Implements the main window's menu and toolbar commands and the routine that opens a data file.
 * View and Tools handlers make sure the shared connection _dbcon is open, then ask the documents
 * container to show a document type titled with the sender's caption. UpdateControlEnabled
 * recomputes which commands are enabled from two inputs: whether a data file is open and the
 * current operator's permissions. LoadData1 takes a file through an existence check, a password
 * prompt, version checks and repairs, optional conversion into a copied template, and operator
 * login, and only then records the file name. FileClose undoes this: it turns online mode off,
 * closes the communication channels, closes the database and shows the start page.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Deployment.Application;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Data;
using System.Diagnostics.CodeAnalysis;
using Dratara.TimeAndAttendance.Security;
using System.Xml.XPath;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.ImportExport;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.OnlineModeHandling;
using System.Data.SQLite;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;
using System.ServiceModel.Channels;

namespace Dratara.TimeAndAttendance.Forms
{
	public partial class MainForm : Form, IOnlineModeClientForm
	{
		#region Menu commands

		#region Menu File

		/// <summary>
		/// Logs the close request before the _closingApplicationProcess check, so the log entry is
		/// written even when the rest of the close is skipped during application shutdown.
		/// </summary>
		private void FileClose( object sender, EventArgs e )
		{
			AddLogItem( LogItemType.Information, 104, OperatorLogin );
			if ( _closingApplicationProcess )
				return;

			if ( MonitoringOnlineMode )
			{
				// When online mode is being monitored but no handler exists yet, one is created on
				// demand from the station type in the program license.
				if ( _onlinemodeHandler == null )
					_onlinemodeHandler = new OnlineModeHandlerFactory().GetOnlineModeHandler( Program.ProgramLicense.StationType );
				// The networked communication server handler receives a key and a SQLite
				// connection before online mode is turned off. The picture database path for that
				// connection is read through a data layer bound to the main data file's connection
				// string.
				if ( _onlinemodeHandler is NetworkedCommunicationServerOnlineModeHandler )
				{
					OleDbConnection connMdb = new OleDbConnection( GetDatabaseConnectionString( ) );
					SQLiteConnection connSqlite;
					var databaseInfoDataLayer = new DatabaseInfoDataLayer( ) { DbCon = connMdb };
					connSqlite = SQLiteUtils.GetConnection( databaseInfoDataLayer.GetPictureDataBasePath( ) );

					( (NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler ).DbKey = SQLiteUtils.GetDBKey( GetDBGuid( ), connSqlite );
					( (NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler ).SqlConn = connSqlite;
				}
				_onlinemodeHandler.TurnOnlineModeOff( );

				// Closing the event subscriber host is wrapped in an empty catch, so a failure
				// there cannot stop the channels and the database from being closed below.
				if ( Program.EventSubscriberHost != null )
				{
					try
					{
						if ( Program.EventSubscriberHost != null )
							Program.EventSubscriberHost.Close( );
					}
					catch
					{
					}
				}
			}

			// The finally block restores the cursor even if closing a channel or the database
			// throws.
			SetWaitCursor( true );
			try
			{
				// Each subsystem's channel is closed before the shared channel registry is cleared
				// and the database is closed. The start menu item is then passed as sender, so its
				// caption becomes the start page title.
				foreach ( RacsSubsystemWrapper comChannel in _comChannels.Subsystems )
				{
					comChannel.CloseCommunicationChannel( );
				}
				CommunicationChannels.ClearAll( );
				CloseDatabase( );
				this.splitContainer2.Panel1Collapsed = true;
				ViewStartPage( this.startStripMenuItem6, e );
			}
			finally
			{
				SetWaitCursor( false );
			}
		}

		/// <summary>
		/// Only calls Close on the form; it does not run FileClose itself.
		/// </summary>
		private void FileExit( object sender, EventArgs e )
		{
			this.Close( );
		}
		#endregion

		#region Menu View

		/// <summary>
		/// All View handlers follow one pattern: open the shared connection if needed, then show
		/// the document type with the sender's text as title. Some also pass an "All" report
		/// filter.
		/// </summary>
		private void ViewEmloyeeGroups( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( EmplGroups ), GetTextFromSender( sender ), _dbcon );
		}

		private void ViewEmloyees( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( Employees ), GetTextFromSender( sender ), EventsReportFilter.All, _dbcon );
		}

		private void ViewCalendars( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( Calendars ), GetTextFromSender( sender ), CalendarsReportFilter.All, _dbcon );
		}

		private void ViewControlPoints( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( ControlPoints ), GetTextFromSender( sender ), ControlPointsReportFilter.All, _dbcon );
		}

		private void ViewPassEvents( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( Events ), GetTextFromSender( sender ), EventsReportFilter.All, _dbcon );
		}


		/// <summary>
		/// Re-expands the navigation panel that FileClose collapses.
		/// </summary>
		private void ViewNavigationTree( object sender, EventArgs e )
		{
			this.splitContainer2.Panel1Collapsed = false;
		}

		private void ViewStartPage( object sender, EventArgs e )
		{
			this.documentsContainer1.ShowDocument( typeof( Start ), GetTextFromSender( sender ) );
		}

		/// <summary>
		/// Re-expands the output pane of the outer split container.
		/// </summary>
		private void ViewOutputWindow( object sender, EventArgs e )
		{
			this.splitContainer1.Panel2Collapsed = false;
		}
		#endregion

		#region Menu Tools

		/// <summary>
		/// Tools handlers use the same open-connection-then-show-document pattern as the View
		/// handlers.
		/// </summary>
		private void ToolsDefDayTypes( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( DayDefs ), GetTextFromSender( sender ), _dbcon );
		}

		private void ToolsDefAbsenceTypes( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( AttendanceTypes ), GetTextFromSender( sender ), _dbcon );
		}

		private void ToolsPassTypes( object sender, EventArgs e )
		{
			TryOpenDBConnection( );
			this.documentsContainer1.ShowDocument( typeof( EventTypes ), GetTextFromSender( sender ), _dbcon );
		}

		/// <summary>
		/// Without the browse permission the dialog is refused with a message. With browse but
		/// without edit, it opens read-only. It uses its own connection, disposed by the using
		/// block, separate from _dbcon. The values are read from the database's key/value settings
		/// and written back only when the dialog returns OK.
		/// </summary>
		private void ToolsOptions( object sender, EventArgs e )
		{
			bool readOnly = false;
			if ( !_permissions.ContainsCommand( PermisionsConsts.Tools_Options_Browse ) )
			{
				MessageBox.Show( Misc.m808, Misc.m788, MessageBoxButtons.OK, MessageBoxIcon.Information );
				return;
			}
			else if ( !_permissions.ContainsCommand( PermisionsConsts.Tools_Options_Edit ) )
			{
				readOnly = true;
			}
			using ( OleDbConnection conn = new OleDbConnection( GetDatabaseConnectionString( ) ) )
			{
				conn.Open( );
				Options options = new Options( readOnly );

				DatabaseInfoDataLayer databaseInfoDataLayer = new DatabaseInfoDataLayer( ) { DbCon = conn };
				options.PictureDatabaseFolder = databaseInfoDataLayer.GetPictureDataBasePath( );
				options.SavePicturesOption = databaseInfoDataLayer.GetSavePicturesOption( );
				options.ArchiveFolder = databaseInfoDataLayer.GetKey("ArchiveFolderPath");

				DialogHostForm dlg = new DialogHostForm( options ) { Text = GetTextFromSender( sender ) };
				if ( dlg.ShowDialog( ) == DialogResult.OK )
				{
					// On OK, direct PR602 LCD support is first applied from the application
					// setting, using AmISingleWSORCommunicationServer and this connection. Only
					// after that are the three stored values saved.
					NavigationTree.EnableDisableDirectPr602Support( Properties.Settings.Default.DirectPR602LCDSupport, AmISingleWSORCommunicationServer, conn );							
					databaseInfoDataLayer.SetPictureDatabasePath( options.PictureDatabaseFolder );
					databaseInfoDataLayer.SetSavePicturesOption( options.SavePicturesOption );
					databaseInfoDataLayer.SetKeyValuePair( "ArchiveFolderPath", options.ArchiveFolder );
				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here explicitly.
				dlg.Dispose( );
			}
		}

		public static string ThisIP
		{
			get
			{
				// An empty host name makes GetHostEntry resolve the local machine. The property
				// returns the text of the first IPv4 (InterNetwork) address in that list.
				System.Net.IPAddress[] ipAddrList = System.Net.Dns.GetHostEntry( String.Empty ).AddressList;
				System.Net.IPAddress[] ipAddrList4 = Array.FindAll<System.Net.IPAddress>( ipAddrList, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork );
				return ipAddrList4[ 0 ].ToString( );
			}
		}


		#endregion

		#region Menu Help

		/// <summary>
		/// Shows the about box modally and disposes it, because modal forms are not disposed on
		/// close.
		/// </summary>
		private void HelpAbout( object sender, EventArgs e )
		{
			AboutForm frm = new AboutForm( );
			frm.ShowDialog( );
			frm.Dispose( );
		}

		/// <summary>
		/// Opens a fixed web page in the built-in browser view, titled with the sender's caption.
		/// </summary>
		private void HelpDrataraPage( object sender, EventArgs e )
		{
			WebBrowserNavigateTo( "http://www.vendor.example", GetTextFromSender( sender ) );
		}

		private void HelpLicense( object sender, EventArgs e )
		{
			// Shows the license text from the string resources in a plain message box.
			MessageBox.Show( Misc.m851 );
		}
		#endregion
		#endregion

		#region Public properties

		/// <summary>
		/// These static accessors go through the instance held in _mainFormRef, so that reference
		/// must be set before they are used.
		/// </summary>
		public static List<RacsSubsystemWrapper> CommChannels
		{
			get { return _mainFormRef._comChannels.Subsystems; }
		}

		public static CommunicationChannelsHandler CommChannelsHandler
		{
			get { return _mainFormRef._comChannels; }
		}

		#endregion Public properties

		#region Public static methods
		/// <summary>
		/// A ToolStripItem gives its own Text. A NavigationTree gives the text of its selected
		/// node, and it is tested before the general Control case. Any other sender, including
		/// null, gives an empty string.
		/// </summary>
		public static string GetTextFromSender( object sender )
		{
			if ( sender is ToolStripItem )
				return ( sender as ToolStripItem ).Text;
			else if ( sender is NavigationTree )
				return ( sender as NavigationTree ).Tree.SelectedNode.Text;
			else if ( sender is Control )
				return ( sender as Control ).Text;
			return string.Empty;
		}

		/// <summary>
		/// Returns true only when the code is one of the two known item codes and the user setting
		/// PersonalFunctionsKeyCode holds the key code paired with it. Every other combination
		/// returns false.
		/// </summary>
		public static bool CheckPersonalFunctionsKeyCode( string code )
		{
			switch ( code )
			{
				case "ITM_POZNANSKA":
					if ( Properties.Settings.Default.PersonalFunctionsKeyCode == "PERSONAL_KEY_CODE_1" )
					{
						return true;
					}
					break;
				case "ITM_POZNANSKA-1":
					if ( Properties.Settings.Default.PersonalFunctionsKeyCode == "PERSONAL_KEY_CODE_2" )
					{
						return true;
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// A file counts as open when DataFileName is non-empty. LoadData1 sets it only after every
		/// check and the operator login succeed.
		/// </summary>
		public static bool IsDataFileOpened( )
		{
			return !string.IsNullOrEmpty( DataFileName );
		}

		/// <summary>
		/// Shows a fixed placeholder message for commands that have no action yet.
		/// </summary>
		public static void NotImplementedJet( )
		{
			MessageBox.Show( "Jeszcze nie zaimplementowane..." );
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The connection is opened and permissions are reloaded for the current operator only when
		/// a file is open. With no file open, every gated item comes out false, because the
		/// short-circuit &amp;&amp; never reaches ContainsCommand on the old _permissions.
		/// </summary>
		private void UpdateControlEnabled( )
		{
			bool dataFileOpened = !string.IsNullOrEmpty( DataFileName );
			SetWaitCursor( true );
			using ( OleDbConnection conn = new OleDbConnection( GetDatabaseConnectionString( ) ) )
			{
				if ( dataFileOpened )
					conn.Open( );

				try
				{
					if ( dataFileOpened )
						_permissions = new Permissions( conn, OperatorID, IsOperatorAdmin );

					// These commands depend only on whether a data file is open, not on
					// permissions.
					this.toolStripMenuItem2.Enabled =
						this.toolStripMenuItem4.Enabled =
						this.toolStripMenuItem5.Enabled =
						this.generujDanePracownikówToolStripMenuItem.Enabled =
						this.toolStripButton8.Enabled =
						this.trybOnlineToolStripMenuItem.Enabled =
						this.turnOnOffOnlineToolStripMenuItem.Enabled =
						this.terminalCommStatToolStripMenuItem.Enabled =
						this.onlineEventsToolStripMenuItem.Enabled =
						dataFileOpened;

					// Sync is enabled from ContainsCommand over the three import/export commands,
					// combined with the file being open.
					this.syncToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.File_ImportExport_ExportData,
																			 PermisionsConsts.File_ImportExport_ImportData,
																			 PermisionsConsts.File_ImportExport_ImportPassEvents );

					this.emplGroupsToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.View_EmployeeGroups_Browse );
					this.emplToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.View_Employees_Browse );
					this.calendarsToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.View_Calendars_Browse );
					// Control points also require AmISingleWSORCommunicationServer, so on other
					// stations both the menu item and its toolbar button stay disabled.
					this.controlPointsToolStripMenuItem.Enabled =
                        dataFileOpened && AmISingleWSORCommunicationServer &&
						_permissions.ContainsCommand( PermisionsConsts.View_ControlPoints_Browse );
					this.passToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.View_PassEvents_Browse );

					this.absDefToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_AttendanceTypes_Browse );
					this.dayDefToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_DayDefTypes_Browse );
					this.passTypesToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_PassTypes_Browse );
					this.toolStripMenuItem8.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_Operators_Browse );
					this.toolStripMenuItem9.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_Log_Browse );
					this.dataValidationToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_DataValidation );
					this.breakingWorkRulesToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_CheckBreakingWorkRules );
					this.optionsToolStripMenuItem.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Tools_Options_Browse );

					this.toolStripMenuItem14.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Reports_EmployeeGroups );
					this.toolStripMenuItem15.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Reports_Employees );
					this.toolStripMenuItem16.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Reports_Calendars );
					this.toolStripMenuItem17.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Reports_ControlPoints );
					this.toolStripMenuItem18.Enabled =
						dataFileOpened && _permissions.ContainsCommand( PermisionsConsts.Reports_PassEvents );

					// Toolbar buttons and the report center copy the Enabled value of their menu
					// items. They must therefore be assigned after those items; for example, the
					// report center follows the employees report permission.
					this.reportCenterTooolStripMenuItem.Enabled = toolStripMenuItem15.Enabled;
					this.toolStripMenuItem19.Enabled = toolStripMenuItem15.Enabled;
					this.groupsToolStripButton.Enabled = this.emplGroupsToolStripMenuItem.Enabled;
					this.importExportToolStripButton.Enabled = this.syncToolStripMenuItem.Enabled;
					this.employeesToolStripButton.Enabled = this.emplToolStripMenuItem.Enabled;
					this.calendarsToolStripButton.Enabled = this.calendarsToolStripMenuItem.Enabled;
					this.controlPointsToolStripButton.Enabled = this.controlPointsToolStripMenuItem.Enabled;
					this.passEventstoolStripButton.Enabled = this.passToolStripMenuItem.Enabled;
					this.dataValidationToolStripButton.Enabled = this.dataValidationToolStripMenuItem.Enabled;
					this.breakingWorkRulesToolStripButton.Enabled = this.breakingWorkRulesToolStripMenuItem.Enabled;

					// zawsze robimy edycje w nadziei ze najwyszsze prawa nadal beda wlaczone, mimo, ze nie zawsze sa
					this.odzyskajZdarzeniaZArchiwumToolStripMenuItem.Enabled = dataFileOpened;

					// This item is hidden for evaluation licenses, whether or not a file is open.
					this.toolStripMenuItem28.Visible = !Program.ProgramLicense.IsEvaluationVersion;
				}
				finally
				{
					// The finally block restores the cursor even if loading permissions throws.
					SetWaitCursor( false );
				}
			}
		}

		/// <summary>
		/// Returns true only when every step succeeds. Each false return leaves DataFileName and
		/// FileEncrypted untouched, so the previously recorded state stays as it was.
		/// </summary>
		private bool LoadData1( string dataFileName )
		{
			// The DEMO marker is replaced by the real demo file path before the existence check.
			if ( dataFileName == DEMO )
				dataFileName = GetDemoPath( );

			// A missing file is also removed from the recent files list, so it is not offered
			// again.
			if ( !File.Exists( dataFileName ) )
			{
				MessageBox.Show( Misc.m105, Misc.m253, MessageBoxButtons.OK, MessageBoxIcon.Error );
				RemoveFromRecentFiles( dataFileName );
				return false;
			}
			// Opening starts with the default password DRATARA. It is replaced only if the
			// password dialog below succeeds.
			DatabasePassword = DRATARA;
			SetWaitCursor( true );
			try
			{
				string connString = Connection.GetConnectionString( dataFileName, DatabasePassword );
				// The log adapter is pointed at the new file only when its connection is currently
				// open; it is closed first, because the connection string cannot be changed on an
				// open connection.
				if ( logTableAdapter.Connection.State == ConnectionState.Open )
				{
					logTableAdapter.Connection.Close( );
					logTableAdapter.Connection.ConnectionString = connString;
				}

				// Odczyt hasla do pliku danych
				try
				{
					// Reading DatabaseInfo is the first use of the password. An invalid-password
					// exception opens the password dialog: OK rebuilds connString with the entered
					// password, Cancel aborts. A general database error is shown and also aborts.
					databaseInfoDataSet.FillViewDataSet( new OleDbConnection( connString ) );
				}
				catch ( DatabaseInvalidPasswordException )
				{
					// Prosimy o haslo
					DBPassword passwordForm = new DBPassword( databaseInfoDataSet, dataFileName );
					DialogHostForm dlg = new DialogHostForm( passwordForm );
					try
					{
						dlg.Text = Misc.m106;
						if ( dlg.ShowDialog( ) == DialogResult.OK )
						{
							DatabasePassword = passwordForm.Password;
							connString = Connection.GetConnectionString( dataFileName, DatabasePassword );
						}
						else
							return false;
					}
					finally
					{
						dlg.Dispose( );
					}
				}
				catch ( DatabaseErrorException error )
				{
					ShowError( error.Message );
					return false;
				}
				// The encryption flag is read before any conversion, so it can be restored on the
				// converted file and stored in FileEncrypted.
				bool bFileEncrypteed = GetFileEncryptedInfo( );

				// The dbversion row is taken as the first match and parsed as an integer.
				// appVersion stays null unless exactly one appVersion row exists.
				DataRow[] rows = databaseInfoDataSet.DatabaseInfo.Select( "Key = 'dbversion'" );
				DatabaseInfoDataSet.DatabaseInfoRow row = (DatabaseInfoDataSet.DatabaseInfoRow)rows[ 0 ];
				// Sprawdzamy wersje bazy, jezeli konieczna dokonujemy konwersji
				int dbversion = int.Parse( row.Val );
				string appVersion = null;
				rows = databaseInfoDataSet.DatabaseInfo.Select( "Key = 'appVersion'" );
				row = null;
				if ( rows.Length == 1 )
				{
					row = (DatabaseInfoDataSet.DatabaseInfoRow)rows[ 0 ];
					appVersion = row.Val;
				}

				bool appVersionInfoSet = false;
				// Extra checks and repairs apply only to files with database version 10.
				if ( dbversion == 10 )
				{
					if ( appVersion == "1.2.0.3" )
					{
						const string resMsgFmt = @"UWAGA! Proszę przeczytać uważnie!

Wykryto że otwierany plik danych został utworzony w wersji programu 1.2.0.3 posiadającej błąd konwersji pliku danych. W trakcie tej konwersji mogły powstać błędy powodujące nieprawidłowe przypisanie absencji, wymiarów urlopów i korekt kalendarza pracowników. Jeśli otwierany plik został konwertowany i zawierał wymienione dane, proszę wykonać poniższe kroki.

SPOSÓB NAPRAWY:

Przed konwersją została utworzona kopia pliku danych .rt2 (w postaci: NazwaPliku_Data_Godzina_backup.rt2) w tym samym folderze co plik oryginalny. Bardzo prosimy o otwarcie tej kopii bezpieczeństwa. Nastąpi poprawna konwersja do nowej wersji programu.

Kliknij [ANULUJ] (zalecane) aby przerwać otwieranie i wczytać kopię (backup).

Kliknij [OK] jeśli chcesz mimo wszystko używać obecnej wersji (komunikat nie pojawi się ponownie).";
						string resMsg = string.Format( resMsgFmt );
						if ( MessageBox.Show( resMsg, "UWAGA. Możliwy błąd konwersji.", MessageBoxButtons.OKCancel,
													 MessageBoxIcon.Warning ) == DialogResult.OK )
						{
							appVersionInfoSet = true;
						}
						else
							return false;
					}
					if ( appVersion == "1.2.0.4" )
					{
						string resMsg = Misc.m536;
						MessageBox.Show( resMsg, Misc.m537, MessageBoxButtons.OK,
										 MessageBoxIcon.Warning );
						appVersionInfoSet = true;
					}

					if ( appVersion != null && new Version( appVersion ) <= new Version( 1, 2, 0, 5 ) )
					{
						// Wykrywanie bledu w uzupelnianiu uprawnien do raportow
						// Nastepuje naprawa uprawnien bez komunikatu
						try
						{
							OperatorsDataSetTableAdapters.OperatorsTableAdapter ta =
								new OperatorsDataSetTableAdapters.OperatorsTableAdapter( );
							ta.Connection.ConnectionString = connString;
							ta.Fill( operatorsDataSet.Operators );

							const string toReplace = ".Browse";
							foreach ( OperatorsDataSet.OperatorsRow o in operatorsDataSet.Operators )
							{
								// Operators whose permissions are null or empty are skipped and
								// left unchanged.
								string perms = o.IsPermissionsNull( ) ? String.Empty : o.Permissions;
								if ( !string.IsNullOrEmpty( perms ) )
								{
									perms = perms.Replace( PermisionsConsts.Reports_Calendars + toReplace, PermisionsConsts.Reports_Calendars );
									perms = perms.Replace( PermisionsConsts.Reports_ControlPoints + toReplace, PermisionsConsts.Reports_ControlPoints );
									perms = perms.Replace( PermisionsConsts.Reports_EmployeeGroups + toReplace, PermisionsConsts.Reports_EmployeeGroups );
									perms = perms.Replace( PermisionsConsts.Reports_Employees + toReplace, PermisionsConsts.Reports_Employees );
									perms = perms.Replace( PermisionsConsts.Reports_PassEvents + toReplace, PermisionsConsts.Reports_PassEvents );
									o.Permissions = perms;
								}
							}
							ta.Update( operatorsDataSet.Operators );
						}
						catch
						{
						}
						appVersionInfoSet = true;
					}
				}
				bool bAskForConversion = false;
				// Files from the older format need explicit confirmation. The resulting flag is
				// passed on to MakeDatabaseCompliantWithNewestVersion, which may also change
				// dataFileName through ref.
				if ( CheckIfDBaseIsFromRCP_1( appVersion ) )
				{
					bAskForConversion = true;
					if ( MessageBox.Show( Misc.m719, Misc.m108, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning ) !=
						 DialogResult.OK )
					{
						return false;
					}
				}
				try
				{
					MakeDatabaseCompliantWithNewestVersion( connString, bAskForConversion, ref dataFileName );
				}
				catch ( Exception e )
				{
					MessageBox.Show( e.Message );
					return false;
				}
				// Older databases are handled in two ways. Versions below 5 are refused and
				// removed from the recent list. Newer but still outdated ones are converted only
				// if the user agrees.
				if ( dbversion < DatabaseInfoDataSet.CURRENT_DBVERSION )
				{
					if ( dbversion < 5 )
					{
						MessageBox.Show( "W wersji rozwojowej (testowej) nie jest wspierana kompatybilność wsteczna plików poniżej wersji 1.0.0.13.\nUżyj polecenia Plik/Nowy aby założyć nowy plik danych.",
							"Niekompatybilna wersja pliku",
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning );
						this.RemoveFromRecentFiles( dataFileName );
						return false;
					}

					if ( MessageBox.Show( Misc.m107, Misc.m108, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning ) == DialogResult.OK )
					{
						// Conversion steps: back up the data file, export all data to a temporary
						// file, copy the current-culture template to a temporary file, import into
						// that copy, compact it, stamp version and encryption, then copy it over
						// the data file.
						string templateFilePath = GetFileNamePathFromCurrentCulture( TEMPLATE );

						try
						{
							ProgressForm pf = new ProgressForm( );
							pf.Show( );
							pf.Refresh( );
							// The main form stays disabled while conversion runs. It is re-enabled
							// in the finally block, and also on backup failure before that block
							// is reached.
							this.Enabled = false;

							string exportFileName = "";
							string templateFileBak = "";
							string dataFileBak = GetBackupFileName( dataFileName );

							try
							{
								// File.Copy without overwrite fails if the backup name already
								// exists. That failure aborts before the data file is touched and
								// surfaces through the general catch below.
								File.Copy( dataFileName, dataFileBak );
							}
							catch ( Exception e )
							{
								pf.Dispose( );
								this.Enabled = true;
								throw new Exception( "Błąd tworzenia kopii pliku danych. Komunikat błędu:\n" + e.Message );
							}

							try
							{
								// GetTempFileName creates an empty file. Deleting it leaves a
								// unique unused name for the export to create; the template copy
								// uses the same trick.
								exportFileName = Path.GetTempFileName( );
								File.Delete( exportFileName );
								using ( OleDbConnection sourceConn = new OleDbConnection( Connection.GetConnectionString( dataFileName, DatabasePassword ) ) )
								{
									ExportTAData.ExportDrataraTAXml( exportFileName, sourceConn, true, true, true, pf.OnProgressEvent );
								}

								templateFileBak = Path.GetTempFileName( );
								File.Delete( templateFileBak );
								File.Copy( templateFilePath, templateFileBak, true );
								// The database is closed before importing, and OperatorLogin is
								// set to ADMIN for the import. The login dialog later replaces it.
								this.CloseDatabase( );
								// Wydaje mi si, ze operatorem dokonujacvym zmian powinien być superadm.
								OperatorLogin = "ADMIN";

								string connTemplateString = Connection.GetConnectionString( templateFileBak, DRATARA );
								string importResult = string.Empty;
								using ( OleDbConnection templDestConn = new OleDbConnection( connTemplateString ) )
								{
									ImportTAData.ImportAll( exportFileName, templDestConn, MergingDuplicatesOptions.ReplaceExistingDuplicates, true, pf.OnProgressEvent, false, ref importResult );
								}
								this.CloseDatabase( );

								// Musimy rozłączyc wszystkie zasoby w OleDbConnection
								OleDbConnection.ReleaseObjectPool( );

								// Mogły pozostać obiekty wymagajace finalizacji powodujace ze zasoby pozostaja zablokowane
								GC.Collect( );

								// Wymagane jest zatrzymanie na pewien czas
								System.Threading.Thread.Sleep( 2000 );

								// Compacts the converted template copy, passing the encryption
								// flag read earlier and the current DatabasePassword.
								AccessDatabaseTools.CompactAccessDB( connTemplateString, templateFileBak, bFileEncrypteed, DatabasePassword );

								// zmiana polaczenia na template
								string connString2 = Connection.GetConnectionString( templateFileBak, DatabasePassword );
								// databaseInfoDataSet is reloaded from the converted copy before
								// the application version and encryption flag are written to it.
								databaseInfoDataSet.FillViewDataSet( new OleDbConnection( connString2 ) );
								this.SetAppVersionInfo( templateFileBak );
								this.SetFileEncryptedInfo( templateFileBak, bFileEncrypteed );

								// kopiujemy, a nastepnie otwieramy plik używany przez programplik danych

								File.Copy( templateFileBak, dataFileName, true );
								pf.Close( );

								MessageBox.Show( Misc.m451 + " " + dataFileBak, Misc.m452, MessageBoxButtons.OK, MessageBoxIcon.Information );
							}
							finally
							{
								// Temporary export and template files are deleted whether
								// conversion succeeded or failed, and the form is always
								// re-enabled.
								pf.Dispose( );
								this.Enabled = true;
								if ( File.Exists( exportFileName ) )
									File.Delete( exportFileName );
								if ( File.Exists( templateFileBak ) )
									File.Delete( templateFileBak );
							}
						}
						catch ( UserBreakException )
						{
							// A user break is reported as a cancelled conversion and any other
							// error as a failure. Both close the database and abort the open.
							this.CloseDatabase( );
							MessageBox.Show( Misc.m453, Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Information );
							return false;
						}
						catch ( Exception e )
						{
							this.CloseDatabase( );
							MessageBox.Show( Misc.m454 + e.Message, Misc.m099, MessageBoxButtons.OK, MessageBoxIcon.Error );
							return false;
						}
					}
					else
						return false;
				}

				else
					// Jezeli wersja bazy jest obsługiwana wykrywamy czy aplikacja nie jest starsza
					if ( dbversion > DatabaseInfoDataSet.CURRENT_DBVERSION )
					{
						// A database newer than CURRENT_DBVERSION is refused, because this
						// application is older than the file.
						MessageBox.Show( Misc.m109, Misc.m110, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						return false;
					}
				// The version info marked by the version-10 checks is written to the final file
				// path, which may have changed during conversion.
				if ( appVersionInfoSet )
				{
					SetAppVersionInfo( dataFileName );
				}

				// The operator login comes last. Cancelling it aborts the open even though any
				// conversion has already been written to disk.
				OperatorLoginForm dlg2 = new OperatorLoginForm( dataFileName );
				try
				{
					if ( dlg2.ShowDialog( ) == DialogResult.OK )
					{
						OperatorLogin = dlg2.Login;
						OperatorID = dlg2.OperatorID;
						this.Refresh( );
					}
					else
						return false;
				}
				finally
				{
					dlg2.Dispose( );
				}


				// The file is recorded as open only here, after login, which makes
				// IsDataFileOpened true.
				DataFileName = dataFileName;
				FileEncrypted = bFileEncrypteed;
			}
			finally
			{
				SetWaitCursor( false );
			}
			// The success entry is logged after the cursor is restored, under the operator who
			// just logged in.
			AddLogItem( LogItemType.Information, 111, OperatorLogin );
			return true;
		}


		#endregion Private methods
	}
}
