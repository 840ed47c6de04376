/*
 * Tests the search window, an MDI child of the main window, opened from its menu. Each Search call
 * types a request and runs it, adding it to the master grid, whose count shows in tssLab1. The
 * current master row decides what the two detail grids show, and double-clicking a detail row
 * opens a blank form that Shown reads and closes. The tests also cover the callback flag,
 * clipboard copy, deleting one or all requests, and the window size kept between opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace lorvimex.Tests
{
    public class SearchTests
    {
        static Form Open(MainForm main)
        {
            Ui.Click(main, "miSearch_Click");
            return main.MdiChildren.OfType<SearchGridForm>().Last();
        }

        /// <summary>
        /// The number of requests listed in the master grid, as text.
        /// </summary>
        static string Count(Form f) => Ui.Get<ToolStripStatusLabel>(f, "tssLab1").Text;

        /// <summary>The mode (4 = VIEW) and name or text of the blank form that act opens; it is closed.</summary>
        internal static string Shown(Action act)
        {
            string shown = null;
            Ui.Run(act, DialogResult.OK, b =>
            {
                // A message blank form shows its text in tbText; the other blank forms show a name
                // in tbName.
                shown = Ui.Get<int>(b, "m_mode") + " " + Ui.Get<TextBox>(b, b is MyWorldMsgBlankForm ? "tbText" : "tbName").Text;
                b.Close();
            });
            return shown;
        }

        static void Search(Form f, string request)
        {
            Ui.Set(f, "tbRequest", request);
            Ui.Click(f, "bSearch_Click");
        }

        [Fact]
        public void SearchShowsResultsAndManagesRequests()
        {
            ConnectionMgr cm = Db.Connect();
            string name = Db.NewUser(cm), word = "W" + Guid.NewGuid().ToString("N");
            int uid = Db.Logon(cm, name), msgId = BrowseTests.MakeMessage(cm, uid, "Co" + word, "about " + word + " here", "");
            MainForm main = BrowseTests.Start(name);
            try
            {
                Form f = Open(main);
                // The callback box is checked only while the first request runs, so only that
                // request's row has colIsClb 1.
                Ui.Get<CheckBox>(f, "cbCallback").Checked = true;
                Assert.Equal(name + "@example.com", Ui.Get<TextBox>(f, "tbEmail").Text);
                Search(f, word);
                Ui.Get<CheckBox>(f, "cbCallback").Checked = false;
                // This request matches no message, so its row later shows an empty details grid.
                Search(f, "X" + word);
                Assert.Equal("2", Count(f));

                DataGridView master = Ui.Get<DataGridView>(f, "dgViewMaster");
                // Rows keep the order the requests were made in: row 0 is word, row 1 is "X" +
                // word.
                master.CurrentCell = master.Rows[0].Cells["colRequest"];
                Assert.Equal(word, master.Rows[0].Cells["colRequest"].Value);
                Assert.Equal(1, Convert.ToInt32(master.Rows[0].Cells["colIsClb"].Value));
                Assert.Equal("Co" + word, BrowseTests.Rows(f, "dgViewDetails").Single().Cells["colName"].Value);
                Assert.Equal(msgId, Convert.ToInt32(BrowseTests.Rows(f, "dgViewDetails2").Single().Cells["colWrMsgId"].Value));

                // The menu item flips the current request's callback flag, here from 1 to 0.
                Ui.Click(f, "miCheckUncheckCallback_Click");
                Assert.Equal(0, Convert.ToInt32(master.Rows[0].Cells["colIsClb"].Value));

                Ui.Click(f, "miCopyRequestToClipboard_Click");
                Assert.Equal(word, Clipboard.GetText());

                // The detail grid is passed as sender; both blank forms open in mode 4.
                Assert.Equal("4 Co" + word, Shown(() => Ui.Click(f, "dgViewDetails_DoubleClick", "dgViewDetails")));
                Assert.Equal("4 about " + word + " here", Shown(() => Ui.Click(f, "dgViewDetails2_DoubleClick", "dgViewDetails2")));

                master.CurrentCell = master.Rows[1].Cells["colRequest"];
                Assert.Empty(BrowseTests.Rows(f, "dgViewDetails"));
                // Row 1 is current, so Yes deletes "X" + word and row 0 keeps word.
                List<string> seen = Ui.Run(() => Ui.Click(f, "miDeleteOneRequest_Click"), DialogResult.Yes);
                Assert.Equal(new[] { "Question: Delete object 'X" + word + "'?" }, seen);
                Assert.Equal("1", Count(f));
                Assert.Equal(word, master.Rows[0].Cells["colRequest"].Value);

                Search(f, "X" + word);
                Ui.Run(() => Ui.Click(f, "miDeleteAllRequests_Click"), DialogResult.Yes);
                Assert.Equal("0", Count(f));
                // Deleting all also removes the requests from the database, where the user's list
                // now counts 0.
                Assert.Equal(0, new SearchDataMod(cm).SelectSearchRequestList(uid, false, -1, true));
            }
            finally { main.Close(); }
        }

        [Fact]
        public void SwitchToRequestWithFewerResults()
        {
            ConnectionMgr cm = Db.Connect();
            string name = Db.NewUser(cm), word = "W" + Guid.NewGuid().ToString("N");
            int uid = Db.Logon(cm, name);
            BrowseTests.MakeMessage(cm, uid, "Co" + word, "about " + word, "");
            BrowseTests.MakeMessage(cm, uid, "Co" + word + "B", "about " + word + "B", "");
            MainForm main = BrowseTests.Start(name);
            try
            {
                Form f = Open(main);
                Search(f, word);
                // word is a prefix of word + "B", so the first request finds both messages and the
                // second finds only one.
                Search(f, word + "B");
                DataGridView master = Ui.Get<DataGridView>(f, "dgViewMaster");
                foreach (string grid in new[] { "dgViewDetails", "dgViewDetails2" })
                {
                    master.CurrentCell = master.Rows[0].Cells["colRequest"];
                    DataGridView details = Ui.Get<DataGridView>(f, grid);
                    // Setting CurrentCell needs a visible cell, hence the first visible one; with
                    // row 1 selected, switching to the request with one result must show just that
                    // one row.
                    details.CurrentCell = details.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    master.CurrentCell = master.Rows[1].Cells["colRequest"];
                    Assert.Single(BrowseTests.Rows(f, grid));
                }
            }
            finally { main.Close(); }
        }

        [Fact]
        public void EmptyRequestNoAnswerAndSavedSize()
        {
            MainForm main = BrowseTests.Start(Db.NewUser(Db.Connect()));
            try
            {
                Form f = Open(main);
                // An empty request adds nothing to the list.
                Search(f, "");
                Assert.Equal("0", Count(f));
                Search(f, "Nothing" + Guid.NewGuid().ToString("N"));
                // Answering No to both delete questions keeps the request that found nothing.
                Ui.Run(() => Ui.Click(f, "miDeleteOneRequest_Click"), DialogResult.No);
                Ui.Run(() => Ui.Click(f, "miDeleteAllRequests_Click"), DialogResult.No);
                Assert.Equal("1", Count(f));

                // Closing saves the size: the width setting then holds 703, and the next window
                // opens at 703 by 457.
                f.Size = new Size(703, 457);
                f.Close();
                Assert.Equal(703, Ui.Setting("m_SearchGridFormWidth"));
                Assert.Equal(new Size(703, 457), Open(main).Size);
            }
            finally { main.Close(); }
        }
    }
}
