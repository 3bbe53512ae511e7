/*
 * Reads and writes the Customer table of the local database named by GlobalClass.cnsEstimate. Each
 * method opens its own connection inside using blocks, so the connection is closed even when the
 * command throws. On any exception a method shows a message box titled with its own name and then
 * returns its default: an empty or partly loaded table, false, or today's date.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Esta14
{
	class cRegister
	{
		/// <summary>
		/// Loads every row and column of Customer into a new DataTable, so the caller gets an empty
		/// table when the table has no rows or the query fails.
		/// </summary>
		public DataTable readCustomer()
		{
			DataTable dtbl = new DataTable();
			try
			{
				using (var cnn2 = new SqlCeConnection(GlobalClass.cnsEstimate))
				{
					using (var cmd2 = new SqlCeCommand("Select * From Customer", cnn2))
					{
						cnn2.Open();
						using (var dr2 = cmd2.ExecuteReader())
						{
							dtbl.Load(dr2);
						}
					}
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(excep.Message, "readCustomer");
			}
			return dtbl;
		}

		/// <summary>
		/// Counts the Customer rows and returns true when there is at least one, and false when
		/// there are none or the query fails.
		/// </summary>
		public Boolean customerExists()
		{
			Boolean bRetVal = false;
			try
			{
				object objSum;
				using (var cnn2 = new SqlCeConnection(GlobalClass.cnsEstimate))
				{
					using (var cmd2 = new SqlCeCommand("Select Count(*) CustCnt From Customer", cnn2))
					{
						cnn2.Open();
						objSum = cmd2.ExecuteScalar();
					}
				};

				// Convert.ToInt16 throws above 32767 rows; the catch then shows a message box and
				// the method returns false.
				if (Convert.ToInt16(objSum.ToString()) > 0)
				{
					bRetVal = true;
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(excep.Message, "customerExists");
			}
			return bRetVal;
		}

		/// <summary>
		/// ExecuteScalar returns only the first row's PDate. With no rows it returns null and
		/// ToString throws, while a NULL PDate gives an empty string that ToDateTime rejects; both
		/// cases return DateTime.Today.
		/// </summary>
		public DateTime getPDate()
		{
			DateTime dtRetVal = DateTime.Today;
			try
			{
				object objSum;
				using (var cnn2 = new SqlCeConnection(GlobalClass.cnsEstimate))
				{
					using (var cmd2 = new SqlCeCommand("Select PDate From Customer", cnn2))
					{
						cnn2.Open();
						objSum = cmd2.ExecuteScalar();
					}
				};
				dtRetVal = Convert.ToDateTime(objSum.ToString());
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(excep.Message, "getPDate");
			}
			return dtRetVal;
		}

		public void updatePDate()
		{
			try
			{
				using (var cnn2 = new SqlCeConnection(GlobalClass.cnsEstimate))
				{
					// The update has no Where clause, so every Customer row gets today's date.
					using (var cmd2 = new SqlCeCommand("Update Customer Set PDate = @PDate", cnn2))
					{
						cmd2.Parameters.AddWithValue("PDate", DateTime.Today);
						cnn2.Open();
						cmd2.ExecuteNonQuery();
					}
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(excep.Message, "updatePDate");
			}
		}

		public void addCustomer(String Name, String Address1, String City, String Phone, String Fax, String admnmail,
			String usermail, String HDKey, String DD, String MM, String YY)
		{
			try
			{
				// New rows start with this fixed PDate rather than today's date, until updatePDate
				// overwrites it.
				DateTime PDate = new DateTime(2009, 09, 15);

				string strSql = "";
				strSql += "INSERT INTO Customer(";
				strSql += "Name, Address1, City, Phone, Fax, admnmail, usermail, HDKey, DD, MM, YY, PDate) ";
				strSql += "Values ";
				strSql += "(@Name, @Address1, @City, @Phone, @Fax, @admnmail, @usermail, @HDKey, @DD, @MM, @YY, @PDate) ";

				using (var cnn2 = new SqlCeConnection(GlobalClass.cnsEstimate))
				{
					using (var cmd2 = new SqlCeCommand(strSql, cnn2))
					{
						// Every value, including DD, MM and YY, is bound as a parameter exactly as
						// given, so nothing is validated or converted here.
						cmd2.Parameters.AddWithValue("Name", Name);
						cmd2.Parameters.AddWithValue("Address1", Address1);
						cmd2.Parameters.AddWithValue("City", City);
						cmd2.Parameters.AddWithValue("Phone", Phone);
						cmd2.Parameters.AddWithValue("Fax", Fax);
						cmd2.Parameters.AddWithValue("admnmail", admnmail);
						cmd2.Parameters.AddWithValue("usermail", usermail);
						cmd2.Parameters.AddWithValue("HDKey", HDKey);
						cmd2.Parameters.AddWithValue("DD", DD);
						cmd2.Parameters.AddWithValue("MM", MM);
						cmd2.Parameters.AddWithValue("YY", YY);
						cmd2.Parameters.AddWithValue("PDate", PDate);

						cnn2.Open();
						cmd2.ExecuteNonQuery();
					}
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(excep.Message, "addCustomer");
			}
		}
	}
}
