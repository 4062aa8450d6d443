// The start: does the host's part, then runs each job once.
#:project ../Backend.csproj
#:package Microsoft.Extensions.Configuration.CommandLine@10.0.0
#:package Microsoft.Extensions.DependencyInjection@10.0.0
using Furion;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using SqlSugar;
using Zalvirio.Analysis.SqlSugar;
using Zalvirio.Analysis.Web.Core;

// Only command-line arguments feed the configuration, so the settings that the setup reads must be
// passed as arguments.
IConfiguration configuration = new ConfigurationBuilder().AddCommandLine(args).Build();
SqlSugarClient client = SqlsugarSetup.AddSqlsugarSetup(configuration, "Main", "Logs");
// The client becomes the root provider's singleton ISqlSugarClient, so code that resolves the
// client from the host gets this same instance.
App.RootServices = new ServiceCollection().AddSingleton<ISqlSugarClient>(client).BuildServiceProvider();

// Prints whether a repository given the client explicitly exposes that very client as its Context.
Console.WriteLine(new Repository<Plain>(client).Context == client);
// This repository gets no client, and its entity is tagged with the "Logs" tenant.
ISqlSugarClient context = new Repository<Log>().Context;
// The config id and connection string show which connection that repository resolved.
Console.WriteLine($"{context.CurrentConnectionConfig.ConfigId} {context.CurrentConnectionConfig.ConnectionString}");
// As SqlSugar does when a statement runs or fails.
context.Aop.OnLogExecuting("SELECT * FROM Log WHERE Id BETWEEN @Id AND @IdMax", [new SugarParameter("@Id", 10), new SugarParameter("@IdMax", 20)]);
context.Aop.OnError(new SqlSugarException("INSERT INTO Log (Message) VALUES (@Message)", new[] { new SugarParameter("@Message", "disk full") }));

[Tenant("Logs")]
class Log { }
/// <summary>
/// Plain has no tenant attribute, in contrast to Log.
/// </summary>
class Plain { }
