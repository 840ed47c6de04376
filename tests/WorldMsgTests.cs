/*
 * Tests the world message grid and its blank form, using the CompPersTests helpers to log in, open
 * grids, run menu items and press OK. Read fetches a message through Other and gives null when the
 * select fails, so the tests can see what was stored, changed or deleted. One test creates a
 * message with three images, views and edits it while recording the image counter, and then
 * deletes it. The other checks the messages OK shows for missing fields and the customer form
 * reached from the link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static lorvimex.Tests.CompPersTests;

namespace lorvimex.Tests
{
    public class WorldMsgTests
    {
        static WorldMsg Read(int id)
        {
            var m = new WorldMsg { m_wrMsgId = id };
            // SelectWorldMsg fills m on success; a false result means no such message is stored.
            return new WorldMsgDataMod(Other).SelectWorldMsg(m, false, false, -1) ? m : null;
        }

        [Fact]
        public void NewViewEditDeleteThroughGrid()
        {
            MainForm main = Login();
            string png1 = Png(40), png2 = Png(30), png3 = Png(20), png4 = Png(10);
            try
            {
                string customer = Db.Fresh(), offer = "offer " + Db.Fresh();
                // The customer the new message is picked for must exist first.
                NewEntry(UserId(main), customer, true);
                Form grid = Open(main, "miWorldMsgs_Click");

                var seen = new List<string>();
                Menu(grid, "miNew_Click", f =>
                {
                    Pick(f, "beCustomer", "colName", customer);
                    Ui.Set(f, "lueOffer", offer);
                    f.ValidateChildren();
                    LoadImage(f, png1);
                    LoadImage(f, png2);
                    LoadImage(f, png3);
                    seen.AddRange(OK(f));
                });
                Assert.Empty(seen);
                Assert.Equal("1", Count(grid));
                Assert.Equal(new[] { offer }, Column(grid, "colOffer"));
                int id = Convert.ToInt32(Column(grid, "colWrMsgId")[0]);
                // The three images loaded in the new form are stored as three.
                Assert.Equal(3, Read(id).m_imageQnt);
                Assert.Contains(new WorldMsgDataMod(Other).GetOfferLookData(0).Tables[0].Select(), r => r["VALUE"].ToString() == offer);

                var counter = new List<string>();
                // Clicks the named link label, passing it as sender, and records the form's image
                // counter as current/total.
                Action<Form, string> link = (f, l) => { Ui.Click(f, l + "_LinkClicked", l); counter.Add(Ui.Get<GroupBox>(f, "gbImage2").Text); };
                Menu(grid, "miView_Click", f =>
                {
                    link(f, "llabNextImage");
                    link(f, "llabPrevImage");
                });
                // Load fetches the stored images first; removing the loaded one again takes it off the list.
                Menu(grid, "miEdit_Click", f =>
                {
                    Ui.Set(f, "tbText", "edited");
                    LoadImage(f, png4);
                    counter.Add(Ui.Get<GroupBox>(f, "gbImage2").Text);
                    link(f, "llabRemoveImage");
                    link(f, "llabNextImage");
                    link(f, "llabRemoveImage");
                    seen.AddRange(OK(f));
                });
                Assert.Empty(seen);
                // Trace: in view, next gives 2/3 and previous 1/3; in edit, the three stored
                // images are fetched and adding one gives 4/4, removing that loaded one gives 1/3,
                // next gives 2/3, and removing the second leaves 1/2, so two are stored.
                Assert.Equal(new[] { "2/3", "1/3", "4/4", "1/3", "2/3", "1/2" }, counter);
                Assert.Equal(2, Read(id).m_imageQnt);
                Assert.Equal("edited", Read(id).m_text);

                // Yes confirms; the question names the message by its id and customer.
                seen = Menu(grid, "miDelete_Click", f => { }, DialogResult.Yes);
                Assert.Equal(new[] { "Question: Delete object '" + id + ", " + customer + "'?" }, seen);
                Assert.Equal("0", Count(grid));
                Assert.Null(Read(id));
            }
            finally { main.Close(); File.Delete(png1); File.Delete(png2); File.Delete(png3); File.Delete(png4); }
        }

        [Fact]
        public void NewMessageChecksAndReadOnlyCustomerLink()
        {
            MainForm main = Login();
            try
            {
                string customer = Db.Fresh();
                NewEntry(UserId(main), customer, true);
                Form grid = Open(main, "miWorldMsgs_Click");
                var seen = new List<string>();
                object[] shown = null;
                Menu(grid, "miNew_Click", f =>
                {
                    // The first OK, with no customer, shows the blank-customer error; after a
                    // customer is picked, OK shows the offer error.
                    seen.AddRange(OK(f));
                    Pick(f, "beCustomer", "colName", customer);
                    seen.AddRange(OK(f));
                    seen.AddRange(Ui.Run(() => Ui.Click(f, "llabInfo_LinkClicked", "llabInfo"), DialogResult.OK, c =>
                    {
                        // The link opens the customer's blank form with the name read-only and the
                        // country box disabled; cancelling it returns to the new message.
                        shown = new object[] { c.GetType(), Ui.Get<TextBox>(c, "tbName").Text, Ui.Get<TextBox>(c, "tbName").ReadOnly, Ui.Get<Control>(c, "beCountry").Enabled };
                        c.DialogResult = DialogResult.Cancel;
                    }));
                });
                Assert.Equal(new[] { "Error: Customer can't be blank", "Error: Both offer and looking... can't be blank" }, seen);
                Assert.Equal(new object[] { typeof(MyCompPersonBlankForm), customer, true, false }, shown);
                // Neither OK saved a message, so the grid stays empty.
                Assert.Equal("0", Count(grid));
            }
            finally { main.Close(); }
        }
    }
}
