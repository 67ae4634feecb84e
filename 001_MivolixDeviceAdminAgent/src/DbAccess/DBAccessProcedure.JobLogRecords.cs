/*
 * Reads job log collection records from the joblog_collect_jobinfo table in the agent's SQLite
 * store. Each public method follows the same sequence: it opens a DBAccessCore on the databases
 * resolved from the JoblogCollectJobinfo entity type and runs one query through a reader. It then
 * walks the rows with DatabaseReadHelper and closes the connection inside a using block. A private
 * helper builds a device-id IN filter fragment and appends the matching parameters to a list the
 * caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.DbAccess
{
    public static partial class DBAccessProcedure
    {
        /// <summary>
        /// Create SQL sentence of Device filter and add device id parameter into sql parameter list
        /// </summary>
        /// <returns>SQL sentence of Device filter</returns>
        private static string CreateDeviceFilderSQLAndAddSqlParamter(IEnumerable<Entity.Device> deviceList, List<SQLiteParameter> sqlParamList)
        {
            // Stays empty when the device list is null or has no items, so a caller can append the
            // result unconditionally without producing an empty IN ().
            string sqlWhere = string.Empty;
            if (deviceList != null && deviceList.Count() > 0)
            {
                // The fragment starts with AND, so it has to follow an existing WHERE condition
                // rather than start one.
                sqlWhere += "AND joblog_collect_jobinfo.device_id IN (";
                // Placeholder names come from the loop index. For example, devices with Id 5 and 9
                // give "AND joblog_collect_jobinfo.device_id IN (@device_id_0,@device_id_1) " plus
                // Int64 parameters device_id_0=5 and device_id_1=9.
                for (int i = 0; i < deviceList.Count(); i++)
                {
                    if (i > 0)
                    {
                        sqlWhere += ",";
                    }
                    sqlWhere = sqlWhere + "@device_id_" + i;
                    sqlParamList.Add(DBAccessUtility.CreateParameter(DbType.Int64, "device_id_" + i, deviceList.ElementAt(i).Id));
                }
                // The trailing space lets further clauses be concatenated directly after the
                // fragment.
                sqlWhere += ") ";
            }
            return sqlWhere;
        }

        /// <summary>
        /// Get joblog count.
        /// </summary>
        /// <returns>joblog count</returns>
        public static int GetJoblogRecordCount()
        {
            // The count is taken on the client by reading every returned row rather than with an
            // aggregate, and it stays 0 when the table is empty.
            int count = 0;
            using (DBAccessCore dbAcc = new DBAccessCore())
            {
                const string sqlSelectFirst30Records = "SELECT id FROM joblog_collect_jobinfo";
                Type[] tableTypes = new Type[] { typeof(Entity.JoblogCollectJobinfo) };
                // Table names come from the entity types and are then mapped to database names, so
                // the connection covers every database holding those tables.
                dbAcc.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypes)));
                using (SQLiteDataReader reader = dbAcc.ExecuteReader(sqlSelectFirst30Records,
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64,
                                                        "user_login_id",
                                                        -1L)
                    }))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper dbReadHelper = new DatabaseReadHelper(reader, tableTypes);
                        while (dbReadHelper.Read(true))
                        {
                            ++count;
                        }
                    }
                }
                // The connection is closed explicitly once the reader has been disposed, before
                // the using block disposes the DBAccessCore.
                dbAcc.Close();
            }
            return count;
        }

        /// <summary>
        /// Get Joblog collect jobinfo list
        /// </summary>
        /// <param name="type">filter type</param>
        /// <param name="isDuplicate">Is duplicate filter</param>
        /// <returns>Joblog collect jobinfo list</returns>
        public static List<Entity.JoblogCollectJobinfo> GetJoblogCollectJobinfoList(JobLogDataTypeUtility.JobLogDataType type, bool isDuplicate)
        {
            List<Entity.JoblogCollectJobinfo> jobinfoList = new List<Entity.JoblogCollectJobinfo>();
            using (DBAccessCore dbAcc = new DBAccessCore())
            {
                // Get Joblog Data.
                string sqlSelectJobinfo = string.Empty;

                // When isDuplicate is true, DISTINCT collapses rows whose selected columns are all
                // equal into one result.
                if (isDuplicate)
                {
                    sqlSelectJobinfo = "SELECT DISTINCT ";
                }
                else
                {
                    sqlSelectJobinfo = "SELECT ";
                }
                // UserID selects only the login id, while the three destination types share one
                // column set of job type, scan type and scan target.
                switch (type)
                {
                    case JobLogDataTypeUtility.JobLogDataType.UserID:
                        sqlSelectJobinfo += "user_login_id FROM joblog_collect_jobinfo";
                        break;
                    case JobLogDataTypeUtility.JobLogDataType.MailAddress:
                    case JobLogDataTypeUtility.JobLogDataType.FaxNumber:
                    case JobLogDataTypeUtility.JobLogDataType.FolderDest:
                        sqlSelectJobinfo += "job_type, scan_type, scan_to FROM joblog_collect_jobinfo";
                        break;
                    // Any other type returns null rather than an empty list, and it does so before
                    // any database is opened, so callers must check for null.
                    default:
                        return null;
                }

                Type[] tableTypes = new Type[] { typeof(Entity.JoblogCollectJobinfo) };
                dbAcc.Open(DBAccessCore.GetDbNames(EntityUtility.GetTableNames(tableTypes)));
                using (SQLiteDataReader reader = dbAcc.ExecuteReader(sqlSelectJobinfo,
                    new SQLiteParameter[]
                    {
                        DBAccessUtility.CreateParameter(DbType.Int64,
                                                        "user_login_id",
                                                        -1L)
                    }))
                {
                    if (reader.HasRows)
                    {
                        DatabaseReadHelper dbReadHelper = new DatabaseReadHelper(reader, tableTypes);
                        while (dbReadHelper.Read(true))
                        {
                            // Each row fills a fresh entity, so the returned list holds separate
                            // objects, and a table with no rows yields an empty list.
                            jobinfoList.Add(dbReadHelper.GetEntity(new Entity.JoblogCollectJobinfo()));
                        }
                    }
                }
                dbAcc.Close();
            }
            return jobinfoList;
        }
    }
}
