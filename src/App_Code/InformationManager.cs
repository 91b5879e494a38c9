/*
 * Reads reimbursement claims from the database named by the EMS connection string, using whichever
 * ADO.NET provider that entry names, into a DataSet ordered by claim date. An empty office or
 * employee code switches off that filter. The date range includes both ends.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace CeaseFireLibrary
{
    public static class InformationManager
    {
        public static DataSet GetFlexiReImbursementReport(string officeCode, string employeeCode, DateTime fromDate, DateTime toDate)
        {
            // ConnectionStrings returns null for a missing EMS entry, so the next line would then
            // throw NullReferenceException.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["EMS"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            // The using block disposes the connection. Fill opens a closed connection itself and
            // closes it again afterwards.
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                DbCommand command = connection.CreateCommand();
                // Each code is bound once but tested twice, so an empty string matches every row.
                // For example, office '' with employee 'E02' returns all of E02's claims.
                command.CommandText = "SELECT * FROM FlexiReImbursement WHERE (@OfficeCode = '' OR OfficeCode = @OfficeCode)"
                    + " AND (@EmployeeCode = '' OR EmployeeCode = @EmployeeCode) AND ClaimDate BETWEEN @FromDate AND @ToDate ORDER BY ClaimDate";
                AddParameter(command, "@OfficeCode", officeCode);
                AddParameter(command, "@EmployeeCode", employeeCode);
                // yyyy-MM-dd text compares with a DATE column on SQL Server and SQLite alike.
                AddParameter(command, "@FromDate", fromDate.ToString("yyyy-MM-dd"));
                AddParameter(command, "@ToDate", toDate.ToString("yyyy-MM-dd"));
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// Creates the parameter through the command, so it has the right type for whichever
        /// provider the factory supplied.
        /// </summary>
        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
