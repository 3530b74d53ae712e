// Stand-in for the Jet engine's COM library (JRO), which does not exist off Windows: its
// CompactDatabase copies the database named by the source connection's Data Source to the file
// named by the destination's, without compacting it.
using System.Data.Common;
using System.IO;

namespace JRO
{
    public class JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            File.Copy(DataSource(SourceConnection), DataSource(Destconnection));
        }

        private static string DataSource(string connection)
        {
            return (string)new DbConnectionStringBuilder { ConnectionString = connection }["Data Source"];
        }
    }
}
