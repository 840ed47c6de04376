using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace lorvimex.Tests
{
    public class BrowseTests
    {
        readonly string g = Guid.NewGuid().ToString("N"), name, country;
        readonly int msgId, uid;
        readonly ConnectionMgr cm = Db.Connect();

        /// <summary>An account with an active offer whose customer lies in a fresh region and town T.</summary>
        public BrowseTests()
        {
            name = Db.NewUser(cm);
            uid = Db.Logon(cm, name);
            RefCountriesDataMod cdm = new RefCountriesDataMod(cm);
            cdm.SelectCountries(false, -1);
            DataRow c = cdm.m_dsData.Tables[0].Rows[0];
            country = c["COUNTRY_NAME"].ToString();
            int countryId = Convert.ToInt32(c["COUNTRY_ID"]);

            RefRegionsDataMod rdm = new RefRegionsDataMod(cm);
            int tr = rdm.BeginTrans();
            Assert.True(rdm.CreateNewRegion("R" + g, countryId, uid, true, tr));
            rdm.Commit(tr);
            rdm.SelectRegions(countryId, uid, false, -1);
            int regionId = Id(rdm.m_dsData, "REGION_NAME", "R" + g, "REGION_ID");

            RefTownsDataMod tdm = new RefTownsDataMod(cm);
            tr = tdm.BeginTrans();
            Assert.True(tdm.CreateNewTown("T" + g, regionId, uid, true, tr));
            Assert.True(tdm.CreateNewTown("U" + g, regionId, uid, true, tr));
            tdm.Commit(tr);
            tdm.SelectTowns(regionId, uid, false, -1);
            msgId = MakeMessage(cm, uid, "Co" + g, "Text" + g, "O" + g,
                                countryId, regionId, Id(tdm.m_dsData, "TOWN_NAME", "T" + g, "TOWN_ID"));
        }

        static int Id(DataSet ds, string col, string value, string idCol) =>
            ds.Tables[0].Rows.Cast<DataRow>().Where(r => r[col].ToString() == value).Select(r => Convert.ToInt32(r[idCol])).Single();

        /// <summary>Creates a company and a message for it; returns the message id.</summary>
        internal static int MakeMessage(ConnectionMgr cm, int uid, string compName, string text, string offer,
                                        int countryId = 0, int regionId = 0, int townId = 0)
        {
            CompPers cp = new CompPers { m_type = 0, m_userId = uid, m_name = compName, m_text = text,
                                         m_countryId = countryId, m_regionId = regionId, m_townId = townId };
            CompPersDataMod dm = new CompPersDataMod(cm);
            int tr = dm.BeginTrans();
            Assert.True(dm.CreateNewCompPers(cp, true, tr));
            dm.Commit(tr);
            dm.SelectCompPersList(uid, -1, false, -1);

            WorldMsg m = new WorldMsg { m_userId = uid, m_offer = offer, m_text = text,
                                        m_customerId = Id(dm.m_dsData, "NAME", compName, "COMP_PERS_ID") };
            WorldMsgDataMod wdm = new WorldMsgDataMod(cm);
            tr = wdm.BeginTrans();
            int id = wdm.CreateNewWorldMsg(m, true, tr);
            Assert.True(id > 0);
            wdm.Commit(tr);
            return id;
        }

        /// <summary>The main window, logged in with no message shown.</summary>
        internal static MainForm Start(string name)
        {
            List<string> seen = new List<string>();
            MainForm main = MainFormTests.Start(name, "pw", seen);
            Assert.Empty(seen);
            return main;
        }

        internal static DataGridViewRow[] Rows(Form f, string grid) =>
            Ui.Get<DataGridView>(f, grid).Rows.Cast<DataGridViewRow>().ToArray();

        /// <summary>Opens the form, picks the place through the lists and shows offers or looking-for values.</summary>
        Form Open(MainForm main, string town, bool offers)
        {
            Ui.Click(main, "miBrowseViews_Click");
            Form f = main.MdiChildren.OfType<BrowseViewsForm>().Last();
            CompPersTests.Pick(f, "bCountry", "colCountryName", country);
            CompPersTests.Pick(f, "bRegion", "colRegionName", "R" + g);
            CompPersTests.Pick(f, "bTown", "colTownName", town);
            Ui.Get<RadioButton>(f, offers ? "rbOffer" : "rbLookFor").Checked = true;
            Ui.Click(f, "bShow_Click");
            return f;
        }

        static void Select(Form f, string grid, string column) =>
            Ui.Get<DataGridView>(f, grid).CurrentCell = Rows(f, grid).Single().Cells[column];

        [Fact]
        public void ShowOffersAndKeepFavorites()
        {
            MainForm main = Start(name);
            try
            {
                Form f = Open(main, "T" + g, true);
                Assert.False(Ui.Get<RadioButton>(f, "rbOffer").Bounds.IntersectsWith(Ui.Get<RadioButton>(f, "rbLookFor").Bounds));
                DataGridViewRow value = Rows(f, "dgValues").Single();
                Assert.Equal("O" + g, value.Cells["colValue"].Value);
                Assert.Equal(1, Convert.ToInt32(value.Cells["colQnt"].Value));
                Select(f, "dgValues", "colValue");
                Assert.Equal(msgId, Convert.ToInt32(Rows(f, "dgMsgs").Single().Cells["colWrMsgId"].Value));

                Ui.Set(f, "tbNote", "Note" + g);
                Assert.Empty(Ui.Run(() => Ui.Click(f, "bAddFavorite_Click")));
                DataGridViewRow fav = Rows(f, "dgFavorites").Single();
                Assert.Equal("Note" + g, fav.Cells["colFavText"].Value);
                Assert.Equal(msgId, Convert.ToInt32(fav.Cells["colFavWrMsgId"].Value));
                Assert.Equal(1, new BrowseViewsDataMod(cm).SelectFavoritesList(uid));

                Assert.Equal("4 Text" + g, SearchTests.Shown(() => Ui.Click(f, "dgFavorites_DoubleClick", "dgFavorites")));

                List<string> seen = Ui.Run(() => Ui.Click(f, "bDeleteFavorite_Click"), DialogResult.Yes);
                Assert.Equal(new[] { "Question: Delete object 'Co" + g + "'?" }, seen);
                Assert.Empty(Rows(f, "dgFavorites"));
                Assert.Equal(0, new BrowseViewsDataMod(cm).SelectFavoritesList(uid));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void FiltersAndDuplicateFavorite()
        {
            MainForm main = Start(name);
            try
            {
                Assert.Empty(Rows(Open(main, "T" + g, false), "dgValues"));
                Assert.Empty(Rows(Open(main, "U" + g, true), "dgValues"));

                Form f = Open(main, "T" + g, true);
                Select(f, "dgValues", "colValue");
                Assert.Empty(Ui.Run(() => Ui.Click(f, "bAddFavorite_Click")));
                Assert.Equal(new[] { "Error: BrowseViewsDataMod::CreateNewFavorite\n\nSuch name already exists" },
                             Ui.Run(() => Ui.Click(f, "bAddFavorite_Click")));
                Assert.Single(Rows(f, "dgFavorites"));
            }
            finally { main.Close(); }
        }
    }
}
