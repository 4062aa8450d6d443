/* Plain stand-in for the SqlSugar ORM, with no database behind it. */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlSugar;

public enum DbType { SqlServer }

public class ConnectionConfig {
    public string ConnectionString;
    public DbType DbType;
    public object ConfigId;
    public bool IsAutoCloseConnection;
}

public class SugarParameter(string name, object value) {
    public string ParameterName = name;
    public object Value = value;
}

public class SqlSugarException(string sql, object parametres) : Exception {
    public string Sql = sql;
    public object Parametres = parametres;
}

public class AopProvider {
    public Action<string, SugarParameter[]> OnLogExecuting;
    public Action<SqlSugarException> OnError;
}

public class TenantAttribute(string configId) : Attribute {
    public object configId = configId;
}

public interface ISqlSugarClient {
    ITenant AsTenant();
    ConnectionConfig CurrentConnectionConfig { get; }
    AopProvider Aop { get; }
}

public interface ITenant {
    ISqlSugarClient GetConnection(object configId);
}

public class SqlSugarClient : ISqlSugarClient, ITenant {
    readonly List<ConnectionConfig> configs;
    readonly Action<SqlSugarClient> configAction;

    public SqlSugarClient(List<ConnectionConfig> configs, Action<SqlSugarClient> configAction) {
        this.configs = configs;
        this.configAction = configAction;
        configAction(this);
    }

    public ConnectionConfig CurrentConnectionConfig => configs.FirstOrDefault();
    public AopProvider Aop { get; } = new();

    public ITenant AsTenant() => this;

    /// <summary>
    /// Each call here builds a new client and runs configAction again, so Aop handlers are attached
    /// to a fresh object, whereas SqlSugar keeps one connection per configId.
    /// </summary>
    public ISqlSugarClient GetConnection(object configId) =>
        new SqlSugarClient([configs.First(c => Equals(c.ConfigId, configId))], configAction);
}

public class SimpleClient<T>(ISqlSugarClient context) {
    public ISqlSugarClient Context = context;
}

public static class UtilMethods {
    public static string GetNativeSql(string sql, SugarParameter[] pars) {
        foreach (SugarParameter p in pars.OrderByDescending(p => p.ParameterName.Length)) {
            sql = sql.Replace(p.ParameterName, p.Value is string s ? $"'{s}'" : $"{p.Value}");
        }
        return sql;
    }
}
