using System;
using System.Data;
using System.Linq;
using Xunit;

namespace lorvimex.Tests
{
    public class ConnectionMgrTests
    {
        /// <summary>
        /// Each transaction takes the first free connection after connection 0, which stays with the
        /// calls outside a transaction; a new one is opened when all are busy, and Commit and
        /// Rollback act on the transaction of the connection they are given.
        /// </summary>
        [Fact]
        public void TransactionsFindTheirConnections()
        {
            ConnectionMgr cm = Db.Connect();
            Assert.Equal(3, cm.GetConnCount());
            int userId = Db.Logon(cm, Db.NewUser(cm));
            RefRegionsDataMod dm = new RefRegionsDataMod(cm);
            int countryId = 1;
            string kept = "Kept" + Guid.NewGuid().ToString("N"), dropped = "Dropped" + Guid.NewGuid().ToString("N");
            string outside = "Outside" + Guid.NewGuid().ToString("N");

            Assert.Equal(1, cm.BeginTrans2());
            Assert.Equal(2, cm.BeginTrans2());
            Assert.Equal(3, cm.BeginTrans2());
            Assert.Equal(4, cm.GetConnCount());

            Assert.True(dm.CreateNewRegion(kept, countryId, userId, true, 1));
            Assert.True(dm.CreateNewRegion(dropped, countryId, userId, true, 2));
            Assert.True(dm.CreateNewRegion(outside, countryId, userId, false, -1));
            cm.Commit(1);
            cm.Rollback(2);
            Assert.Equal(1, cm.BeginTrans2());
            cm.Rollback(1);
            cm.Rollback(3);

            dm.SelectRegions(countryId, userId, false, -1);
            DataRowCollection rows = dm.m_dsData.Tables[0].Rows;
            Assert.Single(rows.Cast<DataRow>(), r => (string)r["REGION_NAME"] == kept);
            Assert.Single(rows.Cast<DataRow>(), r => (string)r["REGION_NAME"] == outside);
            Assert.DoesNotContain(rows.Cast<DataRow>(), r => (string)r["REGION_NAME"] == dropped);
        }
    }
}
