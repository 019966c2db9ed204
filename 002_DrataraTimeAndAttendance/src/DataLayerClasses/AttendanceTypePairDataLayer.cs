/*
 * Reads and rewrites the AttendanceTypesPairs table through an OleDb connection held in DbCon.
 * Each stored row holds an identifier plus the ids of a begin and an end attendance type. The
 * readers turn those ids into TaAttendancePeriod objects through an AttendanceTypeDataLayer that
 * shares the same connection. UpdateAttendanceTypePairList replaces the whole table inside one
 * transaction. The two CheckIf methods test whether another pair already uses the given start or
 * end type.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
	public class AttendanceTypePairDataLayer : AbcDataLayer, IAttendanceTypePairDataLayer 
	{
		//
		// Methods
		//


		//GetAllAttendanceTypesIncludedInPairs

		//CheckIfPairWithThisStartAlreadyExists
		//CheckIfPairWithThisEndAlreadyExists
		//DeleteAllAttendanceTypesPairs
		//GeTaAttendanceTypesPairs
		//UpdateAttendanceTypePairList
		//GetTheAttendanceTypesPair


		//GetAllAttendanceTypesIncludedInPairs

		public List<TaAttendanceTypesPair> GeTaAttendanceTypesPairs()
		{
			// Only rows whose begin and end ids both resolve to an attendance type are added, so
			// the list can be shorter than the table.
			List<TaAttendanceTypesPair> listofpairs = new List<TaAttendanceTypesPair>();

			string CS = "SELECT Identifier, BeginAttTypeId, EndAttTypeId FROM AttendanceTypesPairs";

			using (OleDbCommand cmd = new OleDbCommand(CS))
			{
				cmd.Connection = DbCon;

				DalcExtensions.TryOpenConnection(this);

				// The helper is given this object's connection, so its lookups run on the
				// connection opened just above, while this reader is still open.
				AttendanceTypeDataLayer atdl = new AttendanceTypeDataLayer() {DbCon = DbCon};

				using (OleDbDataReader rd = cmd.ExecuteReader())
				{
					while (rd != null && rd.Read())
					{
						
						

					    // Values go through Int32.Parse, matching the Int32 variables that hold them.
					    Int32 ident = Int32.Parse(rd["Identifier"].ToString());
					    Int32 beginid = Int32.Parse(rd["BeginAttTypeId"].ToString());
					    Int32 endid = Int32.Parse(rd["EndAttTypeId"].ToString());

						// A null result means the id has no matching attendance type; that row is
						// skipped by the test below.
						TaAttendancePeriod ap1 = atdl.GetAttendanceType(beginid);
						TaAttendancePeriod ap2 = atdl.GetAttendanceType(endid);

						
						

						if (ap1 != null && ap2 != null)
						listofpairs.Add(new TaAttendanceTypesPair() { Identifier = ident, BeginAttendancePeriod = ap1, EndAttendancePeriod = ap2 });
					}

					return listofpairs;
				}

			} //end sourcecommand


		} //end getalltaattendancetypespairs


	    public bool UpdateAttendanceTypePairList(List<TaAttendanceTypesPair> list)
		{

			OleDbTransaction transaction = null;
			try
			{
		
				//ATTENTION; BECAUSE WE HAVE TO GET RID OF EVENTUAL CHANGES, WILL SIMPLY CLEAR WHOLE TABLE AND CREATE IT AGAIN

				DalcExtensions.TryOpenConnection(this);

				// The delete and every insert share this transaction, so a failure part way
				// restores the old rows instead of leaving a half-written table.
				transaction = DbCon.BeginTransaction();

				DeleteAllAttendanceTypesPairs(transaction);

				// OleDb binds ? placeholders by position, not by name, so the begin parameter must
				// be added before the end parameter. The pair's Identifier is not written.
				string sqlcmd = "INSERT INTO AttendanceTypesPairs(BeginAttTypeId, EndAttTypeId) VALUES (?, ?)";

				using (OleDbCommand cmd = new OleDbCommand(sqlcmd))
				{
					cmd.Connection = DbCon;
					cmd.Transaction = transaction;

					DalcExtensions.TryOpenConnection(this);

					foreach (TaAttendanceTypesPair p in list)
					{
						
						// The same command is reused for each pair, so the previous pair's
						// parameters are cleared before new ones are added.
						cmd.Parameters.Clear();

						cmd.Parameters.Add("@BEGATTPID", OleDbType.Integer).Value = p.BeginAttendancePeriod.AttendanceTypeId;
						cmd.Parameters.Add("@ENDATTPID", OleDbType.Integer).Value = p.EndAttendancePeriod.AttendanceTypeId;
						
						cmd.ExecuteNonQuery();

					}
				}

				// An empty list still reaches this point, leaving the table empty and returning
				// true.
				transaction.Commit();

				return true;
			}
			catch
			{
				// Any exception, including a null list or a pair with a null period, ends here.
				// The caller gets only false, and a failing rollback is swallowed.
				if (transaction != null)
				{
					try { transaction.Rollback(); }
					catch { }
				}
				return false;
			}
			finally
			{
				if (transaction != null)
					transaction.Dispose();
			}

		} //update



		/// <summary>
		/// This method has no transaction of its own. It relies on the caller's transaction so that
		/// a later rollback brings the deleted rows back.
		/// </summary>
		private void DeleteAllAttendanceTypesPairs(OleDbTransaction transaction)
		{

			string QRY = "DELETE FROM AttendanceTypesPairs";

			using (OleDbCommand cmd = new OleDbCommand(QRY))
			{
				cmd.Connection = DbCon;
				cmd.Transaction = transaction;

				DalcExtensions.TryOpenConnection(this);

				cmd.ExecuteNonQuery();
			}

		} //delete 



		public TaAttendanceTypesPair GetTheAttendanceTypesPair(int atttypepairid)
		{
			string CS = "SELECT BeginAttTypeId, EndAttTypeId FROM AttendanceTypesPairs WHERE Identifier=?";

			// This stays null when no row has the identifier, so the caller gets null for an
			// unknown pair.
			TaAttendanceTypesPair ap = null;

			using (OleDbCommand cmd = new OleDbCommand(CS))
			{

				cmd.Parameters.Add("@PAIRID", OleDbType.Integer).Value = atttypepairid;

				cmd.Connection = DbCon;

				DalcExtensions.TryOpenConnection(this);

				AttendanceTypeDataLayer atdl = new AttendanceTypeDataLayer() { DbCon = DbCon };

				

				using (OleDbDataReader rd = cmd.ExecuteReader())
				{
					
					
					while (rd != null && rd.Read())
					{


					    

					    Int32 beginid = Int32.Parse(rd["BeginAttTypeId"].ToString());
					    Int32 endid = Int32.Parse(rd["EndAttTypeId"].ToString());

						TaAttendancePeriod ap1 = atdl.GetAttendanceType(beginid);
						TaAttendancePeriod ap2 = atdl.GetAttendanceType(endid);
						

						
						// Unlike GeTaAttendanceTypesPairs, this does not check the lookups, so
						// either period may be null. If several rows matched, the last one read
						// would be returned.
						ap = new TaAttendanceTypesPair() { Identifier = atttypepairid, BeginAttendancePeriod = ap1, EndAttendancePeriod = ap2 };
					}


					return ap;
				}

			} //end sourcecommand
		}



		/// <summary>
		/// Only the first matching row decides the result. For example, with thepair Identifier 5
		/// and begin type 3, a first row (7, 3, …) gives true. A first row (5, 3, …) is the pair
		/// itself and gives false, as does no match at all.
		/// </summary>
		public bool CheckIfPairWithThisStartAlreadyExists(TaAttendanceTypesPair thepair)
		{

			string CS = "SELECT Identifier, BeginAttTypeId, EndAttTypeId FROM AttendanceTypesPairs WHERE BeginAttTypeId=?";
			

			using (OleDbCommand cmd = new OleDbCommand(CS))
			{


				cmd.Parameters.Add("@THEBEG", OleDbType.Integer).Value = thepair.BeginAttendancePeriod.AttendanceTypeId;

				cmd.Connection = DbCon;

				DalcExtensions.TryOpenConnection(this);




				TaAttendanceTypesPair ap = null;


				AttendanceTypeDataLayer atdl = new AttendanceTypeDataLayer() { DbCon = DbCon };

				

				using (OleDbDataReader rd = cmd.ExecuteReader())
				{

					while (rd != null && rd.Read())
					{



					    Int32 ident = Int32.Parse(rd["Identifier"].ToString());
					    Int32 beginid = Int32.Parse(rd["BeginAttTypeId"].ToString());
					    Int32 endid = Int32.Parse(rd["EndAttTypeId"].ToString());

						TaAttendancePeriod ap1 = atdl.GetAttendanceType(beginid);
						TaAttendancePeriod ap2 = atdl.GetAttendanceType(endid);

						ap = new TaAttendanceTypesPair() { Identifier = ident, BeginAttendancePeriod = ap1, EndAttendancePeriod = ap2 };

						// Finding the pair's own row is not counted as a clash, so a saved pair
						// can be checked again without reporting itself.
						if (ident == thepair.Identifier)
							return false;
						

						return true; //true, already exists

					}

					return false; //did not read anything

				}


			} //end sourcecommand

		} //end checkif exists 



		/// <summary>
		/// Works like the start check, but compares on EndAttTypeId. Only the first matching row is
		/// looked at.
		/// </summary>
		public bool CheckIfPairWithThisEndAlreadyExists(TaAttendanceTypesPair thepair)
		{

			string CS = "SELECT Identifier, BeginAttTypeId, EndAttTypeId FROM AttendanceTypesPairs WHERE EndAttTypeId=?";
			

			using (OleDbCommand cmd = new OleDbCommand(CS))
			{


				cmd.Parameters.Add("@THEEND", OleDbType.Integer).Value = thepair.EndAttendancePeriod.AttendanceTypeId;

				cmd.Connection = DbCon;

				DalcExtensions.TryOpenConnection(this);

				TaAttendanceTypesPair ap = null;

				AttendanceTypeDataLayer atdl = new AttendanceTypeDataLayer() { DbCon = DbCon };
				
                 
				using (OleDbDataReader rd = cmd.ExecuteReader())
				{

					while (rd != null && rd.Read())
					{


					    Int32 ident = Int32.Parse(rd["Identifier"].ToString());
					    Int32 beginid = Int32.Parse(rd["BeginAttTypeId"].ToString());
					    Int32 endid = Int32.Parse(rd["EndAttTypeId"].ToString());

						TaAttendancePeriod ap1 = atdl.GetAttendanceType(beginid);
						TaAttendancePeriod ap2 = atdl.GetAttendanceType(endid);

						ap = new TaAttendanceTypesPair() { Identifier = ident, BeginAttendancePeriod = ap1, EndAttendancePeriod = ap2 };

						if (ident == thepair.Identifier)
							return false;


						return true; //true, already exists

					}

					return false;

				}


			} //end sourcecommand

		} //end checkifpairexists




		/// <summary>
		/// All methods, and the AttendanceTypeDataLayer helpers they create, use this one
		/// connection. It must be set before any method is called.
		/// </summary>
		public override OleDbConnection DbCon
		{
			get;
			set;
		}

	  
		/// <summary>
		/// Each pair adds two entries, begin then end. A type used in several pairs appears once
		/// for each use, and an empty table gives an empty list.
		/// </summary>
		public List<TaAttendancePeriod> GetAllAttendanceTypesIncludedInPairs()
		{
			
			List<TaAttendancePeriod> included = new List<TaAttendancePeriod>();

			List<TaAttendanceTypesPair> pairs = GeTaAttendanceTypesPairs(); //first get all

			foreach (TaAttendanceTypesPair p in pairs)
			{
				
				included.Add(p.BeginAttendancePeriod);
				included.Add(p.EndAttendancePeriod);

			}


			return included;

		}



	}
}
