// Stand-in for the SQL Server provider of Entity Framework 6: SQLite through Mono's Mono.Data.Sqlite.
// System.Data.SQLite.EF6 gives the provider manifest and the SQL of each command tree; the commands run
// on Mono.Data.Sqlite, and the database operations that System.Data.SQLite.EF6 lacks are written here.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Data.SQLite.EF6;
using Mono.Data.Sqlite;
namespace BookStore2.Stubs
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();
        static readonly DbProviderServices Inner = (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Returns a fixed token without opening the connection, unlike the SQL Server
            // provider, which reads the server version to pick its token.
            return "DateTimeFormat=ISO8601";
        }
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return Inner.GetProviderManifest(manifestToken);
        }
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand source = Inner.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            var command = new SqliteCommand(source.CommandText);
            foreach (DbParameter p in source.Parameters)
            {
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.DbType) { Value = p.Value });
            }
            return CreateCommandDefinition(command);
        }
        static string FileOf(DbConnection connection)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connection.ConnectionString };
            return ((string)builder["Data Source"]).Replace("|DataDirectory|", (string)AppDomain.CurrentDomain.GetData("DataDirectory"));
        }
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // Checks only whether the file exists and ignores the timeout, whereas the SQL Server
            // provider queries the server.
            return File.Exists(FileOf(connection));
        }
        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            File.Delete(FileOf(connection));
        }
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            connection.Open();
            try
            {
                var command = connection.CreateCommand();
                command.CommandText = DbCreateDatabaseScript(null, storeItemCollection);
                command.ExecuteNonQuery();
            }
            finally
            {
                connection.Close();
            }
        }
        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            Func<EdmProperty, bool> isIdentity = p => p.StoreGeneratedPattern == StoreGeneratedPattern.Identity;
            var tables = storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()).Select(set =>
            {
                // Columns take the bare EDM type name, and no NOT NULL or foreign key constraints
                // are emitted, unlike the SQL Server provider's script, which adds both.
                var columns = set.ElementType.Properties.Select(p => "[" + p.Name + "] " + (isIdentity(p) ? "integer PRIMARY KEY AUTOINCREMENT" : p.TypeUsage.EdmType.Name)).ToList();
                if (!set.ElementType.Properties.Any(isIdentity))
                {
                    columns.Add("PRIMARY KEY (" + string.Join(", ", set.ElementType.KeyMembers.Select(k => "[" + k.Name + "]")) + ")");
                }
                return "CREATE TABLE [" + (set.Table ?? set.Name) + "] (" + string.Join(", ", columns) + ");";
            });
            return string.Join("\n", tables);
        }
    }
}
