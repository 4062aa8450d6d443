/*
 * Builds one SqlSugar client holding a SQL Server connection for each requested connection-string
 * name, and logs every executing or failing statement to the console with its parameters written
 * into the SQL text.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using SqlSugar;

namespace Zalvirio.Analysis.Web.Core;

public static class SqlsugarSetup {
    public static SqlSugarClient AddSqlsugarSetup(IConfiguration configuration, params string[] dbName) {
        List<ConnectionConfig> list = new List<ConnectionConfig>();
        foreach (string name in dbName) {
            // Names whose connection string is missing or blank are skipped silently, so a call
            // with only such names returns a client with no connections.
            if (!string.IsNullOrWhiteSpace(configuration.GetConnectionString(name))) {
                // ConfigId reuses the connection-string name, so a repository can pick this
                // connection by its tenant id.
                list.Add(new ConnectionConfig {
                    ConnectionString = configuration.GetConnectionString(name),
                    DbType = DbType.SqlServer,
                    ConfigId = name,
                    IsAutoCloseConnection = true
                });
            }
        }
        return new SqlSugarClient(list, delegate(SqlSugarClient db) {
            db.Aop.OnLogExecuting = delegate(string sql, SugarParameter[] pars) {
                Console.WriteLine(UtilMethods.GetNativeSql(sql, pars));
            };
            db.Aop.OnError = delegate(SqlSugarException exp) {
                Console.WriteLine(UtilMethods.GetNativeSql(exp.Sql, (SugarParameter[])exp.Parametres));
            };
        });
    }
}
