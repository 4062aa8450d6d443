/*
 * A repository that swaps the passed context for the connection named by T's TenantAttribute, and
 * keeps the shared client's tenant view in itenant.
 */
using System.Reflection;
using Furion;
using SqlSugar;

namespace Zalvirio.Analysis.SqlSugar;

public class Repository<T> : SimpleClient<T> where T : class, new() {
    protected ITenant itenant;

    public Repository(ISqlSugarClient context = null) : base(context) {
        object configId = typeof(T).GetCustomAttribute<TenantAttribute>()?.configId;
        if (configId != null) Context = App.GetService<ISqlSugarClient>(null).AsTenant().GetConnection(configId);
        itenant = App.GetService<ISqlSugarClient>(null).AsTenant();
    }
}
