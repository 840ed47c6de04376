using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace lorvimex.Tests
{
    public class CompPersTests
    {
        /// <summary>A connection of its own, so what a test reads back is what the program committed.</summary>
        internal static readonly ConnectionMgr Other = Db.Connect();
        internal static MainForm Login() { return MainFormTests.Start(Db.NewUser(Other), "pw", new List<string>()); }
        internal static int UserId(MainForm m) { return Ui.Get<SysConn>(m, "m_sysConn").GetUser().m_userId; }
        internal static string Count(Form grid) { return Ui.Get<ToolStripStatusLabel>(grid, "tssLab1").Text; }

        internal static Form Open(MainForm main, string handler) { Ui.Click(main, handler); return main.MdiChildren.Last(); }

        internal static List<string> OK(Form f) { return Ui.Run(() => Ui.Click(f, "bOK_Click")); }

        /// <summary>Runs a grid command; the blank form it opens goes to onForm.</summary>
        internal static List<string> Menu(Form grid, string handler, Action<Form> onForm, DialogResult answer = DialogResult.OK)
        {
            return Ui.Run(() => Ui.Click(grid, handler), answer, onForm);
        }

        internal static string[] Column(Form grid, string col)
        {
            return Ui.Get<DataGridView>(grid, "dgView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value.ToString()).OrderBy(v => v).ToArray();
        }

        /// <summary>Presses a picker button and double-clicks the row showing value in the list it opens.</summary>
        internal static void Pick(Form f, string button, string col, string value)
        {
            Ui.Run(() => Ui.Click(f, button + (button.StartsWith("be") ? "_ButtonClick" : "_Click"), button), DialogResult.OK, lov =>
            {
                var g = Ui.Get<DataGridView>(lov, "dgView");
                foreach (DataGridViewRow r in g.Rows)
                    if (r.Cells[col].Value.ToString() == value) g.CurrentCell = r.Cells[col];
                if (g.CurrentCell?.Value.ToString() == value) Ui.Click(lov, "dgView_DoubleClick");
            });
        }

        /// <summary>Presses the image load link; Mono's file dialog gets the file name typed and Open pressed.</summary>
        internal static void LoadImage(Form f, string file)
        {
            const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;
            Ui.Run(() => Ui.Click(f, "llabLoadImage_LinkClicked", "llabLoadImage"), DialogResult.OK, d =>
            {
                var fd = Ui.Get<FileDialog>(d, "owner");
                // The file's folder first, as a user would type it: the folder that Mono's dialog
                // remembers (~/.mono/mwf_config) may no longer exist.
                foreach (string text in new[] { Path.GetDirectoryName(file), file })
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Own).GetValue(fd)).Text = text;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Own).Invoke(fd, new object[] { null, EventArgs.Empty });
                }
            });
        }

        internal static string Png(int size)
        {
            string file = Path.Combine(Path.GetTempPath(), Db.Fresh() + ".png");
            var rnd = new Random();
            using (var b = new Bitmap(size, size))
            {
                for (int i = 0; i < size * size; i++) b.SetPixel(i % size, i / size, Color.FromArgb(rnd.Next() | -0x1000000));
                b.Save(file);
            }
            return file;
        }

        static object Dm(string cls) { return Activator.CreateInstance(typeof(MainForm).Assembly.GetType("lorvimex." + cls + "DataMod"), Other); }

        /// <summary>Runs a list method of a data module; returns the id of the row whose col is value.</summary>
        static int Id(object dm, string method, string col, string value, params object[] args)
        {
            Ui.Call(dm, method, args);
            return Convert.ToInt32(Ui.Get<DataSet>(dm, "m_dsData").Tables[0].Select(col + " = '" + value + "'")[0][0]);
        }

        internal static int Country(string name) { return Id(Dm("RefCountries"), "SelectCountries", "COUNTRY_NAME", name, false, -1); }

        /// <summary>Creates a region of the country and a town in it; returns the three ids.</summary>
        internal static int[] Place(int user, string country, string region, string town)
        {
            int c = Country(country);
            object rg = Dm("RefRegions"), tw = Dm("RefTowns");
            Ui.Call(rg, "CreateNewRegion", region, c, user, false, -1);
            int r = Id(rg, "SelectRegions", "REGION_NAME", region, c, user, false, -1);
            Ui.Call(tw, "CreateNewTown", town, r, user, false, -1);
            return new[] { c, r, Id(tw, "SelectTowns", "TOWN_NAME", town, r, user, false, -1) };
        }

        internal static int NewEntry(int user, string name, bool active, int[] p = null)
        {
            p = p ?? new int[3];
            var c = new CompPers { m_userId = user, m_name = name, m_email = "e@example.com", m_isActive = active, m_countryId = p[0], m_regionId = p[1], m_townId = p[2],
                m_industryStdId = Id(Dm("RefIndustriesStd"), "SelectIndustriesStd", "INDUSTRY_NAME", "Energy", false, -1) };
            var dm = new CompPersDataMod(Other);
            dm.CreateNewCompPers(c, false, -1);
            return Id(dm, "SelectCompPersList", "NAME", name, user, -1, false, -1);
        }

        internal static CompPers Read(int id)
        {
            var c = new CompPers { m_compPersId = id };
            return new CompPersDataMod(Other).SelectCompPers(c, false, false, -1) ? c : null;
        }

        [Fact]
        public void NewEditDeleteThroughGrid()
        {
            MainForm main = Login();
            try
            {
                string name = Db.Fresh(), region = Db.Fresh(), town = Db.Fresh();
                Place(UserId(main), "Germany", region, town);
                Form grid = Open(main, "miCompPers_Click");

                var seen = new List<string>();
                Menu(grid, "miNew_Click", f =>
                {
                    Ui.Set(f, "tbName", name);
                    Ui.Set(f, "tbEmail", name + "@example.com");
                    Pick(f, "beCountry", "colCountryName", "Germany");
                    Pick(f, "beRegion", "colRegionName", region);
                    Pick(f, "beTown", "colTownName", town);
                    Pick(f, "beIndustryStd", "colIndustryName", "Energy");
                    seen.AddRange(OK(f));
                });
                Assert.Empty(seen);
                Assert.Equal("1", Count(grid));
                Assert.Equal(new[] { name }, Column(grid, "colName"));
                int id = Convert.ToInt32(Column(grid, "colCompPersId")[0]);

                Menu(grid, "miEdit_Click", f =>
                {
                    Ui.Set(f, "tbName", name + "x");
                    seen.AddRange(OK(f));
                });
                Assert.Empty(seen);
                CompPers c = Read(id);
                Assert.Equal(new[] { name + "x", region, town, "Energy" }, new[] { c.m_name, c.m_regionName, c.m_townName, c.m_industryStdName });

                seen = Menu(grid, "miDelete_Click", f => { }, DialogResult.Yes);
                Assert.Equal(new[] { "Question: Delete object '" + name + "x'?" }, seen);
                Assert.Equal("0", Count(grid));
                Assert.Null(Read(id));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void FiltersByActiveFlagAndPlace()
        {
            MainForm main = Login();
            try
            {
                string region = Db.Fresh(), a = "a" + Db.Fresh(), b = "b" + Db.Fresh(), c = "c" + Db.Fresh();
                int[] de = Place(UserId(main), "Germany", region, Db.Fresh());
                NewEntry(UserId(main), a, true, de);
                NewEntry(UserId(main), b, false, new[] { de[0], 0, 0 });
                NewEntry(UserId(main), c, true, new[] { Country("France"), 0, 0 });
                Form grid = Open(main, "miCompPers_Click");
                var active = Ui.Get<ComboBox>(grid, "cbActive");

                active.SelectedIndex = 0;
                Assert.Equal(new[] { a, c }, Column(grid, "colName"));
                active.SelectedIndex = 1;
                Assert.Equal(new[] { b }, Column(grid, "colName"));
                active.SelectedIndex = 2;

                Pick(grid, "bCountry", "colCountryName", "Germany");
                Assert.Equal(new[] { a, b }, Column(grid, "colName"));
                Pick(grid, "bRegion", "colRegionName", region);
                Assert.Equal(new[] { a }, Column(grid, "colName"));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void BlankFormChecksSaveNothing()
        {
            MainForm main = Login();
            try
            {
                string region = Db.Fresh(), town = Db.Fresh();
                Place(UserId(main), "Spain", region, town);
                Form grid = Open(main, "miCompPers_Click");
                var seen = new List<string>();
                Menu(grid, "miNew_Click", f =>
                {
                    seen.AddRange(OK(f));
                    Ui.Set(f, "tbName", "n");
                    Ui.Set(f, "tbEmail", "n@example.com");
                    seen.AddRange(OK(f));
                    Pick(f, "beCountry", "colCountryName", "Spain");
                    Pick(f, "beRegion", "colRegionName", region);
                    Pick(f, "beTown", "colTownName", town);
                    seen.AddRange(OK(f));
                });
                Assert.Equal(new[] { "Error: Name can't be blank", "Error: Country can't be blank", "Error: Both industry can't be blank" }, seen);
                Assert.Equal(0, new CompPersDataMod(Other).SelectCompPersList(UserId(main), -1, false, -1));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void EditLocksAndCustomerOfAMessageStaysActiveAndUndeleted()
        {
            MainForm main = Login();
            try
            {
                string name = Db.Fresh();
                int id = NewEntry(UserId(main), name, true);
                int msg = new WorldMsgDataMod(Other).CreateNewWorldMsg(new WorldMsg { m_userId = UserId(main), m_customerId = id, m_offer = name }, false, -1);
                Form grid = Open(main, "miCompPers_Click");
                var other = new CompPersDataMod(Other);
                var seen = new List<string>();
                bool got = true, on = false;
                Menu(grid, "miEdit_Click", f =>
                {
                    int tr = other.BeginTrans();
                    seen.AddRange(Ui.Run(() => got = other.SelectCompPers(new CompPers { m_compPersId = id }, true, true, tr)));
                    other.Rollback(tr);
                    var cb = Ui.Get<CheckBox>(f, "cbIsActive");
                    seen.AddRange(Ui.Run(() => cb.Checked = false));
                    on = cb.Checked;
                });
                Assert.False(got);
                Assert.True(on);
                Assert.Equal(new[] { "Error: CompPersDataMod::SelectCompPers\n\nRecord is locked", "Warning: You have linked World Messages with ID's: " + msg }, seen);

                seen = Menu(grid, "miDelete_Click", f => { }, DialogResult.Yes);
                Assert.Equal(new[] { "Question: Delete object '" + name + "'?", "Error: Child records?" }, seen);
                Assert.True(Read(id).m_isActive);
            }
            finally { main.Close(); }
        }

        [Fact]
        public void LoadedImageIsSqueezedAndViewIsReadOnly()
        {
            MainForm main = Login();
            string png = Png(600);
            try
            {
                int id = NewEntry(UserId(main), Db.Fresh(), true, Place(UserId(main), "Italy", Db.Fresh(), Db.Fresh()));
                Form grid = Open(main, "miCompPers_Click");
                var seen = new List<string>();
                Menu(grid, "miEdit_Click", f =>
                {
                    LoadImage(f, png);
                    seen.AddRange(OK(f));
                });
                Assert.Empty(seen);
                byte[] img = Read(id).m_image;
                Assert.True(new FileInfo(png).Length > 102400);
                Assert.InRange(img.Length, 1, 102400);

                bool[] state = null;
                Menu(grid, "miView_Click", f =>
                {
                    state = new[] { Ui.Get<TextBox>(f, "tbName").ReadOnly, Ui.Get<Control>(f, "beCountry").Enabled,
                        Ui.Get<CheckBox>(f, "cbIsActive").Enabled, Ui.Get<PictureBox>(f, "pbImage").Image != null };
                });
                Assert.Equal(new[] { true, false, false, true }, state);
            }
            finally { main.Close(); File.Delete(png); }
        }
    }
}
