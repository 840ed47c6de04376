/*
 * Tests the list-of-values forms for regions, towns, industries, countries and standard
 * industries. xUnit builds a new instance for each test, so each test gets a fresh user logged on
 * through cm and the first country. The forms and writes use cm, while reader is a second manager
 * used to read back what was stored. CreateRenameDelete drives a form through create, rename and
 * delete and checks after each step that the grid and a read through reader agree; the other tests
 * cover the pickers, refused input and another user's rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace lorvimex.Tests
{
    public class RefListTests : IDisposable
    {
        /// <summary>
        /// Reading through reader's own connections shows a row only once it is in the database,
        /// not merely on the form's connection.
        /// </summary>
        readonly ConnectionMgr cm = Db.Connect(), reader = Db.Connect();
        readonly int userId, countryId;
        readonly string countryName;

        public RefListTests()
        {
            userId = Db.Logon(cm, Db.NewUser(cm));
            RefCountriesDataMod dm = new RefCountriesDataMod(cm);
            dm.SelectCountries(false, -1);
            // Needs at least one country; every region made in these tests sits under this first
            // one.
            DataRow c = dm.m_dsData.Tables[0].Rows[0];
            countryId = Convert.ToInt32(c["COUNTRY_ID"]);
            countryName = c["COUNTRY_NAME"].ToString();
        }

        /// <summary>
        /// Logs off both managers after each test, which xUnit calls through IDisposable.
        /// </summary>
        public void Dispose() { cm.Logoff(); reader.Logoff(); }

        static List<string> Column(DataSet ds, string col)
        {
            List<string> values = new List<string>();
            foreach (DataRow r in ds.Tables[0].Rows) values.Add(r[col].ToString());
            return values;
        }

        /// <summary>The grid's names; the row named pick becomes current.</summary>
        static List<string> Names(Form f, string col, string pick = null)
        {
            DataGridView g = Ui.Get<DataGridView>(f, "dgView");
            List<string> names = new List<string>();
            foreach (DataGridViewRow r in g.Rows)
            {
                names.Add(r.Cells[col].Value.ToString());
                // Setting CurrentCell makes that row current, which the edit, delete and
                // double-click handlers then act on.
                if (names[names.Count - 1] == pick) g.CurrentCell = r.Cells[col];
            }
            return names;
        }

        DataSet Regions()
        {
            RefRegionsDataMod dm = new RefRegionsDataMod(reader);
            dm.SelectRegions(countryId, userId, false, -1);
            return dm.m_dsData;
        }

        List<string> Towns(int regionId)
        {
            RefTownsDataMod dm = new RefTownsDataMod(reader);
            dm.SelectTowns(regionId, userId, false, -1);
            return Column(dm.m_dsData, "TOWN_NAME");
        }

        int NewRegion(string name)
        {
            new RefRegionsDataMod(cm).CreateNewRegion(name, countryId, userId, false, -1);
            // Db.Fresh names are only letters and digits, so quoting them in the filter needs no
            // escaping, and being new they match exactly one row.
            return Convert.ToInt32(Regions().Tables[0].Select("REGION_NAME = '" + name + "'")[0]["REGION_ID"]);
        }

        /// <summary>Each step shows in the grid and in the database (another connection).</summary>
        static void CreateRenameDelete(Form f, string box, string col, string what, Func<List<string>> stored)
        {
            string name = Db.Fresh(), renamed = Db.Fresh();
            // listed(n, true) asserts n is in both the grid and the stored list; listed(n, false)
            // asserts it is in neither.
            Action<string, bool> listed = (n, yes) => Assert.Equal(new[] { yes, yes }, new[] { Names(f, col).Contains(n), stored().Contains(n) });
            f.Show();
            try
            {
                // A letter typed in the middle of the name stays where it is typed.
                TextBox tb = Ui.Get<TextBox>(f, box);
                tb.Text = "nEW yORK";
                // Worked case: inserting "s" at 3 into "nEW yORK" gives "nEWs yORK"; the box shows
                // "News york", first letter capital and the rest lower case, with the caret at 4,
                // just after the "s".
                tb.SelectionStart = 3;
                tb.SelectedText = "s";
                Assert.Equal(new object[] { "News york", 4 }, new object[] { tb.Text, tb.SelectionStart });

                // No onForm is given, so the message boxes each step shows are answered OK and
                // collected in order.
                List<string> seen = Ui.Run(() => { Ui.Click(f, "llCreateNew_LinkClicked"); Ui.Set(f, box, name); Ui.Click(f, "bOK_Click"); });
                listed(name, true);
                Names(f, col, name);
                seen.AddRange(Ui.Run(() => { Ui.Click(f, "llEdit_LinkClicked"); Ui.Set(f, box, renamed); Ui.Click(f, "bOK_Click"); }));
                listed(renamed, true);
                listed(name, false);
                Names(f, col, renamed);
                // Yes answers the delete question for the renamed row, made current just before.
                seen.AddRange(Ui.Run(() => Ui.Click(f, "llDelete_LinkClicked"), DialogResult.Yes));
                listed(renamed, false);
                Assert.Equal(new[] { "Information: " + what + " created successfully", "Information: " + what + " updated successfully",
                    "Question: Delete '" + renamed + "'?", "Information: " + what + " deleted successfully" }, seen);
            }
            finally { f.Close(); }
        }

        [Fact]
        public void RegionsCreateRenameDelete()
        {
            CreateRenameDelete(new LOVRegionsForm(cm, countryId, countryName, userId), "tbRegion", "colRegionName", "State/Province",
                () => Column(Regions(), "REGION_NAME"));
        }

        [Fact]
        public void TownsCreateRenameDelete()
        {
            string region = Db.Fresh();
            // A new region gives the town list a known parent that starts with no towns.
            int regionId = NewRegion(region);
            CreateRenameDelete(new LOVTownsForm(cm, countryName, regionId, region, userId), "tbTown", "colTownName", "City",
                () => Towns(regionId));
        }

        [Fact]
        public void IndustriesCreateRenameDelete()
        {
            RefIndustriesDataMod dm = new RefIndustriesDataMod(reader);
            // The stored lambda selects again through dm on every call, so each check sees the
            // current rows.
            CreateRenameDelete(new LOVIndustriesForm(cm, userId), "tbIndustry", "colIndustryName", "Industry",
                () => { dm.SelectIndustries(userId, false, -1); return Column(dm.m_dsData, "INDUSTRY_NAME"); });
        }

        static void DoubleClickIn(Form dlg, string col, object name)
        {
            // The double-click must close the dialog with OK, which the ShowDialog result checks.
            Ui.Run(() => Assert.Equal(DialogResult.OK, dlg.ShowDialog()), DialogResult.OK, f =>
            {
                Names(f, col, name.ToString());
                Ui.Click(f, "dgView_DoubleClick");
            });
        }

        [Fact]
        public void CountryAndStandardIndustryPickersReturnIdAndName()
        {
            RefCountriesDataMod cd = new RefCountriesDataMod(cm);
            RefIndustriesStdDataMod id = new RefIndustriesStdDataMod(cm);
            cd.SelectCountries(false, -1);
            id.SelectIndustriesStd(false, -1);
            // Index 2 needs at least three rows in each list; the dialogs must return the id and
            // name of the row that was double-clicked.
            DataRow c = cd.m_dsData.Tables[0].Rows[2], i = id.m_dsData.Tables[0].Rows[2];
            LOVCountriesForm cf = new LOVCountriesForm(cm);
            LOVIndustriesStdForm inf = new LOVIndustriesStdForm(cm);
            DoubleClickIn(cf, "colCountryName", c["COUNTRY_NAME"]);
            DoubleClickIn(inf, "colIndustryName", i["INDUSTRY_NAME"]);
            Assert.Equal(new[] { c["COUNTRY_ID"], c["COUNTRY_NAME"] }, new object[] { cf.GetCountryId(), cf.GetCountryName() });
            Assert.Equal(new[] { i["INDUSTRY_ID"], i["INDUSTRY_NAME"] }, new object[] { inf.GetIndustryId(), inf.GetIndustryName() });
        }

        [Fact]
        public void RegionsRefuseBlankDuplicateAndUsedRegion()
        {
            string used = Db.Fresh();
            // The region gets a town under it, so deleting it fails on the child record.
            new RefTownsDataMod(cm).CreateNewTown(Db.Fresh(), NewRegion(used), userId, false, -1);
            LOVRegionsForm f = new LOVRegionsForm(cm, countryId, countryName, userId);
            f.Show();
            try
            {
                // One act runs three failing steps: OK on an empty new name, OK on a name that
                // exists, and delete of the used region.
                List<string> seen = Ui.Run(() =>
                {
                    Ui.Click(f, "llCreateNew_LinkClicked"); Ui.Click(f, "bOK_Click");
                    Ui.Set(f, "tbRegion", used); Ui.Click(f, "bOK_Click");
                    Names(f, "colRegionName", used); Ui.Click(f, "llDelete_LinkClicked");
                }, DialogResult.Yes);
                // The duplicate and the child-record failures each show a specific box followed by
                // a generic "Error: Error"; the blank name shows only one box.
                Assert.Equal(new[] { "Error: State/Province can't be blank",
                    "Error: RefRegionsDataMod::CreateNewRegion\n\nSuch name already exists", "Error: Error",
                    "Question: Delete '" + used + "'?", "Error: Child records?", "Error: Error" }, seen);
                Assert.Single(Column(Regions(), "REGION_NAME"), used);
            }
            finally { f.Close(); }
        }

        [Fact]
        public void AnotherUserCannotRenameYourTown()
        {
            string region = Db.Fresh(), town = Db.Fresh();
            int regionId = NewRegion(region);
            new RefTownsDataMod(cm).CreateNewTown(town, regionId, userId, false, -1);
            // The form is opened for a second user, who sees the first user's town, but whose
            // rename yields only the generic error and leaves the stored name unchanged.
            LOVTownsForm f = new LOVTownsForm(cm, countryName, regionId, region, Db.Logon(cm, Db.NewUser(cm)));
            f.Show();
            try
            {
                Names(f, "colTownName", town);
                Assert.Equal(new[] { "Error: Error" },
                    Ui.Run(() => { Ui.Click(f, "llEdit_LinkClicked"); Ui.Set(f, "tbTown", Db.Fresh()); Ui.Click(f, "bOK_Click"); }));
                Assert.Equal(new[] { town }, Towns(regionId));
            }
            finally { f.Close(); }
        }
    }
}
