/*
 * Runs three independent start-up tasks in the background, with no ordering between them.
 * updateLDate records the last-run time, the exe timestamp and a public-IP:MAC log entry for key
 * GlobalClass.strUniK in a remote SQL Server database. chkUDate compares a date read from a remote
 * XML file with the exe's write date and may set GlobalClass.UpdtAvail. getcDate reads the key's
 * status row from the remote database and copies its dates and a combined gen flag into every row
 * of the local ItemHier table. Every task swallows its exceptions, so a failure leaves no trace
 * and the caller is never told.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace Esta14
{
	class cStart2
	{
		/// <summary>
		/// Connection string for the remote registration database, used by updateLDate and
		/// getcDate.
		/// </summary>
		string cnsReg = "Data Source=registration.example;Initial Catalog=EstaReg;"
			+ "User ID=<db-user>;Password=<db-password>";

		/// <summary>
		/// Each BeginInvoke queues its method on the thread pool and returns at once, so doCatch
		/// does not wait and the three tasks run concurrently.
		/// </summary>
		public void doCatch()
		{
			// Check Last Date
			MethodInvoker s1 = new MethodInvoker(updateLDate);
			s1.BeginInvoke(null, null);

			// Check for updates
			MethodInvoker s2 = new MethodInvoker(chkUDate);
			s2.BeginInvoke(null, null);

			// Do Catch
			MethodInvoker s3 = new MethodInvoker(getcDate);
			s3.BeginInvoke(null, null);
		}

		private void updateLDate()
		{
			// Update LDate and write Logs
			try
			{
				cStart1 cS1 = new cStart1();
				string strPrevIP = "";
				// GetPIP makes a blocking web request; if it throws, the catch ends the method
				// before any database write.
				string strIP = GetPIP();
				strIP = strIP + ":" + cS1.getMacAdd();

				using (SqlConnection cnn2 = new SqlConnection(cnsReg))
				{
					cnn2.Open();
					// The relative path is resolved against the current working directory; for a
					// missing file, LastWriteTime returns a fixed far-past time instead of
					// throwing.
					System.IO.FileInfo fi = new System.IO.FileInfo("Esta.Exe");
					fi.Refresh();
					DateTime exeDate = fi.LastWriteTime;
					// getdate() stamps LDate with the database server's clock, not the local one.
					using (var cmd2 = new SqlCommand("Update KeysIssued21 Set LDate = getdate(), EXEDate = @EXEDate Where Keyno = @KeyNo ",  cnn2))
					{
						cmd2.Parameters.AddWithValue("KeyNo", GlobalClass.strUniK);
						cmd2.Parameters.AddWithValue("EXEDate", exeDate);
						cmd2.ExecuteNonQuery();
					}

					// Write Logs
					using (var cmd3 = new SqlCommand("Select IP From Logs21 Where Keyno = @KeyNo Order By ID Desc", cnn2))
					{
						cmd3.Parameters.AddWithValue("KeyNo", GlobalClass.strUniK);
						using (var dr3 = cmd3.ExecuteReader())
						{
							// Rows come newest ID first, and the break keeps only that first IP;
							// with no rows strPrevIP stays empty, so a log row is inserted.
							foreach (System.Data.Common.DbDataRecord rd3 in dr3)
							{
								strPrevIP = rd3["IP"].ToString();
								break;
							}
						}
					}

					// A Logs21 row is added only when the IP:MAC pair differs from the most recent
					// one logged for this key.
					if (!strPrevIP.Equals(strIP))
					{
						using (var cmd3 = new SqlCommand("Insert Into Logs21(KeyNo, IP) Values (@KeyNo, @IP)", cnn2))
						{
							cmd3.Parameters.AddWithValue("KeyNo", GlobalClass.strUniK);
							cmd3.Parameters.AddWithValue("IP", strIP);
							cmd3.ExecuteNonQuery();
						}
					}
				}
			}
			catch(Exception excep)
			{
			}
		}

		private string GetPIP()
		{
			string IP;
			System.Net.WebRequest request = System.Net.WebRequest.Create("http://checkip.dyndns.org/");
			using (System.Net.WebResponse response = request.GetResponse())
			{
				using (System.IO.StreamReader stream = new System.IO.StreamReader(response.GetResponseStream()))
				{
					IP = stream.ReadToEnd();
				}
			}

			//Search for the ip in the html
			int first = IP.IndexOf("Address: ") + 9;
			int last = IP.LastIndexOf("</body>");
			IP = IP.Substring(first, last - first);

			return IP;
		}

		private void chkUDate()
		{
			// Stays 0 when there is no PROFILE element, and 0 is never greater than the exe date,
			// so no update is flagged.
			long iUDate = 0;
			try
			{
				string url = "http://updates.example//updates//UDate181.xml";

				System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(url);
				// A null XmlResolver stops the reader and the document from fetching external DTDs
				// or entities.
				reader.XmlResolver = null;

				//	Create a new xml doc and get the profiles
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.XmlResolver = null;
				doc.Load(reader);
				System.Xml.XmlNodeList articleList = doc.GetElementsByTagName("PROFILE");

				// With several PROFILE elements, the UDate of the last one wins.
				foreach (System.Xml.XmlNode node in articleList)
				{
					System.Xml.XmlElement element = (System.Xml.XmlElement)node;

					string strUDate = element.GetElementsByTagName("UDate")[0].InnerText;
					iUDate = Convert.ToInt32(strUDate);
				}

				System.IO.FileInfo fi = new System.IO.FileInfo("Esta.Exe");
				fi.Refresh();
				DateTime exeDate = fi.LastWriteTime;
				// Formatting as yyyyMMdd puts year, month and day in falling significance, so a
				// later day always gives a larger integer.
				long lExeDate = Convert.ToInt32(exeDate.ToString("yyyyMMdd"));

				if (iUDate > lExeDate)
				{
					// The flag is only ever set to true here, never cleared.
					GlobalClass.UpdtAvail = true;
				}
			}
			catch (System.Exception excep)
			{
			}
		}

		private void getcDate()
		{
			// Get cDate
			try
			{
				bool bTheft = false;
				bool bEnabled = true;
				bool bNLock = false;

				using (SqlConnection cnn2 = new SqlConnection(cnsReg))
				{
					cnn2.Open();

					DataTable dtbl2 = new DataTable();
					// The Date column is aliased sDate, which is the name read back below.
					SqlCommand cmd2 = new SqlCommand("Select theft, enabled, [Date] sDate, xDate, cDate From KeysIssued21 "
						+ "Where Keyno = @KeyNo ", cnn2);
					cmd2.Parameters.AddWithValue("KeyNo", GlobalClass.strUniK);
					using (var rdr2 = cmd2.ExecuteReader())
					{
						dtbl2.Load(rdr2);
					}

					// The same command is reused, and the KeyNo parameter added above stays
					// attached for the new text.
					cmd2.CommandText = "Select Count(*) c From KeysNegative Where Keyno = @KeyNo";
					int iCnt = Convert.ToInt16(cmd2.ExecuteScalar());
					if (iCnt > 0)
					{
						bNLock = true;
					}
					cmd2.Dispose();
					cnn2.Close();

					// If no row matches the key, Rows[0] throws and the catch ends the method
					// before any local update.
					DataRow dr2 = dtbl2.Rows[0];

					// A NULL theft or enabled value makes Convert.ToBoolean throw, which also
					// skips every local update.
					bTheft = Convert.ToBoolean(dr2["theft"]);
					// bEnabled holds the opposite of the enabled column, so it is true when that
					// column is false.
					bEnabled = !Convert.ToBoolean(dr2["enabled"]);

					string cnsTrans = "Data Source=" + GlobalClass.DBPath + "\\trans;Persist Security Info=False; Password = "
						+ GlobalClass.dhearu;
					// sDate is written only when the remote value is non-null, so a NULL keeps the
					// local value. cDate and xDate below are always written, and a NULL is copied
					// as NULL.
					if (!dr2["sDate"].Equals(System.DBNull.Value))
					{
						using (var cnn3 = new SqlCeConnection(cnsTrans))
						{
							using (var cmd3 = new SqlCeCommand("Update ItemHier Set sDate = @sDate", cnn3))
							{
								cnn3.Open();
								cmd3.Parameters.AddWithValue("sDate", dr2["sDate"]);
								cmd3.ExecuteNonQuery();
							}
						}
					}
					// Each ItemHier update has no Where clause, so it applies to every row.
					using (var cnn3 = new SqlCeConnection(cnsTrans))
					{
						using (var cmd3 = new SqlCeCommand("Update ItemHier Set cDate = @cDate", cnn3))
						{
							cnn3.Open();
							if (dr2["cDate"].Equals(System.DBNull.Value))
							{
								cmd3.Parameters.AddWithValue("cDate", System.DBNull.Value);
							}
							else
							{
								cmd3.Parameters.AddWithValue("cDate", dr2["cDate"]);
							}
							cmd3.ExecuteNonQuery();
						}
					}
					using (var cnn3 = new SqlCeConnection(cnsTrans))
					{
						using (var cmd3 = new SqlCeCommand("Update ItemHier Set xDate = @xDate", cnn3))
						{
							cnn3.Open();
							if (dr2["xDate"].Equals(System.DBNull.Value))
							{
								cmd3.Parameters.AddWithValue("xDate", System.DBNull.Value);
							}
							else
							{
								cmd3.Parameters.AddWithValue("xDate", dr2["xDate"]);
							}
							cmd3.ExecuteNonQuery();
						}
					}

					dtbl2.Dispose();

					Boolean bGen = false;
					// gen is true if any one of three holds: the theft flag is set, the enabled
					// column is false, or the key is listed in KeysNegative. For example, theft 0,
					// enabled 1 and no KeysNegative row give false.
					if (bTheft || bEnabled || bNLock)
					{
						bGen = true;
					}

					using (var cnn3 = new SqlCeConnection(cnsTrans))
					{
						using (var cmd3 = new SqlCeCommand("Update ItemHier Set gen = @gen", cnn3))
						{
							cnn3.Open();
							cmd3.Parameters.AddWithValue("gen", bGen);
							cmd3.ExecuteNonQuery();
						}
					}

					using (var cnn3 = new SqlCeConnection(cnsTrans))
					{
						using (var cmd3 = new SqlCeCommand("Update ItemHier Set RDate = @rDate", cnn3))
						{
							cnn3.Open();
							// RDate takes the local machine's date, unlike LDate above, which uses
							// the server's clock.
							cmd3.Parameters.AddWithValue("rDate", DateTime.Today);
							cmd3.ExecuteNonQuery();
						}
					}

				}
			}
			catch (Exception excep)
			{
			}
		}
	}
}
