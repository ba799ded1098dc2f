using Template_Self_Print.Tests.Harness;
using Xunit;

namespace Template_Self_Print.Tests
{
    /// <summary>schema.sql on this machine's MariaDB, as the given SQL uses it.</summary>
    public class SchemaTests : IClassFixture<TestDatabase>
    {
        readonly TestDatabase db;

        public SchemaTests(TestDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void SchemaHoldsTheUpdatedRowsAndTakesTheCodesDialect()
        {
            Assert.Equal("PDF", db.Scalar("select PriA from Pri"));
            Assert.Equal(1, db.Execute("update DataType set DataType=4"));
            Assert.Equal(1, db.Execute("update SQL_SERVER set Row=1,TableName='T1'"));
            Assert.Equal(1, db.Execute("update par set par4='1.5',par9='2'"));
            // Names in brackets ([Order]) and either case of a table name (Target, target).
            db.Execute("insert into Target(TarName,ModID,TarTitle,SaveFlag,[Order]) values ('text1',0,'品名',1,2),('text2',0,'批号',1,1)");
            Assert.Equal("批号", db.Scalar("select TarTitle from target where SaveFlag=1 and ModID=0 order by [Order]"));
        }
    }
}
