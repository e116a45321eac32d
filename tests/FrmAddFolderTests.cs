/*
 * xUnit tests that drive FrmAddFolder against the running stub server, which is shared through the
 * "server" collection so these tests never run in parallel with the other class in it. Each test
 * sets the static matter id, builds, fills and shows the form, then reads controls by name and
 * finds grid rows by folder name. Message boxes are answered through ServerFixture.Answering, and
 * the tests compare the list it returns with the expected texts. Because the server keeps its
 * changes between requests, each test works on its own matter, and DeleteOnServer removes folders
 * behind the form's back to force its failure paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RalvaTra.Tests
{
    [Collection("server")]
    public class FrmAddFolderTests
    {
        private static FrmAddFolder Shown(string matterID)
        {
            // strMetterID is static, so it must be set before construction and FillFolders. It
            // also stays in force for the form afterwards, which the Add test uses to point the
            // same form at an unknown matter.
            FrmAddFolder.strMetterID = matterID;
            FrmAddFolder form = new FrmAddFolder();
            form.FillFolders();
            // Show is needed because PerformClick does nothing on a button that cannot be
            // selected, and a button on a hidden form cannot be.
            form.Show();
            return form;
        }

        private static DataGridView Grid(Form form)
        {
            // Controls[name] searches only the form's direct children, so it returns null if the
            // grid is nested inside another control.
            return (DataGridView)form.Controls["dGViewFolders"];
        }

        private static string[] FolderNames(Form form)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["FolderName"].Value).ToArray();
        }

        private static DataGridViewRow Row(Form form, string folderName)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["FolderName"].Value == folderName);
        }

        private static void DoubleClick(Form form, string folderName)
        {
            Grid(form).CurrentCell = Row(form, folderName).Cells["FolderName"];
            // OnDoubleClick is protected, so reflection calls it on the grid to raise DoubleClick
            // as a user would. The current cell set just before picks which row is double-clicked.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid(form), new object[] { EventArgs.Empty });
        }

        private static void DeleteOnServer(string folderID)
        {
            using (WebClient client = new WebClient())
            {
                // These pass the stub server's check: uid 7 must name a user in its data, and the
                // token only has to be non-empty.
                client.Headers.Add("uid", "7");
                client.Headers.Add("token", "test");
                client.DownloadString(ServerFixture.URL + "ajax_delete_folderByFolderID.php?folderid=" + folderID);
            }
        }

        private static List<string> ClickAdd(Form form)
        {
            return ServerFixture.Answering(DialogResult.OK, ((Button)form.Controls["btnAdd"]).PerformClick);
        }

        [Fact]
        public void Start_WithAMatterId_ListsThatMattersFolders()
        {
            string[] listed = null;
            // Main blocks inside Application.Run, so a timer ticking every 100 ms on the same
            // thread reads the folder grid and closes every open form. That ends Run and lets the
            // assertion below execute.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form is FrmAddFolder)
                        {
                            listed = FolderNames(form);
                        }
                        form.Close();
                    }
                };
                timer.Start();
                // One argument takes Main's matter branch, so "303" becomes the matter whose
                // folders are listed.
                typeof(FrmAddFolder).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "303" } });
            }
            Assert.Equal(new[] { "Home", "Court" }, listed);
        }

        [Fact]
        public void Add_AddsTheNamedFolder_AsksForANameWhenThereIsNone_OrShowsTheServersReason()
        {
            using (FrmAddFolder form = Shown("302"))
            {
                // The name box is still empty, so the form only asks for a name.
                Assert.Equal(new[] { "Please enter folder name" }, ClickAdd(form));
                form.Controls["txtFolderName"].Text = "Invoices & Bills";
                Assert.Equal(new[] { "Folder has been added" }, ClickAdd(form));
                Assert.Equal(new[] { "Home", "Invoices & Bills" }, FolderNames(form));

                // Matter 999 is unknown to the server, so its reply text "Unknown matter." is what
                // the form shows.
                FrmAddFolder.strMetterID = "999";
                form.Controls["txtFolderName"].Text = "Letters";
                Assert.Equal(new[] { "Unknown matter." }, ClickAdd(form));
            }
        }

        [Fact]
        public void Rename_OfTheDoubleClickedFolder_UpdatesIt_OrShowsTheServersReason()
        {
            using (FrmAddFolder form = Shown("301"))
            {
                Button add = (Button)form.Controls["btnAdd"];
                DoubleClick(form, "Letters");
                Assert.Equal("Letters", form.Controls["txtFolderName"].Text);
                Assert.Equal("Update", add.Text);

                form.Controls["txtFolderName"].Text = "Correspondence";
                Assert.Equal(new[] { "Folder has been updated" }, ClickAdd(form));
                Assert.Equal("Add", add.Text);
                Assert.Equal(new[] { "Home", "Correspondence" }, FolderNames(form));

                DoubleClick(form, "Correspondence");
                // 5002 is taken to be the id of the folder just renamed. With it deleted on the
                // server, the update fails with the server's text, and the button still returns to
                // Add.
                DeleteOnServer("5002");
                Assert.Equal(new[] { "The folder does not exist." }, ClickAdd(form));
                Assert.Equal("Add", add.Text);
            }
        }

        [Fact]
        public void Delete_RemovesTheCheckedFoldersOnceConfirmed_OrShowsTheServersReason()
        {
            using (FrmAddFolder form = Shown("304"))
            {
                // btnDelete_Click is private, so the handler is called through reflection instead
                // of a click.
                Action delete = () => typeof(FrmAddFolder).GetMethod("btnDelete_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "Please select folder for detele" }, ServerFixture.Answering(DialogResult.OK, delete));

                Row(form, "Drafts").Cells["Delete"].Value = true;
                Row(form, "Archive").Cells["Delete"].Value = true;
                // Answering No must leave both folders on the server, which the refill from the
                // server confirms.
                Assert.Equal(new[] { "Are you sure to delete 'Drafts, Archive' folders?" }, ServerFixture.Answering(DialogResult.No, delete));
                form.FillFolders();
                Assert.Equal(new[] { "Home", "Drafts", "Archive" }, FolderNames(form));

                Row(form, "Drafts").Cells["Delete"].Value = true;
                Row(form, "Archive").Cells["Delete"].Value = true;
                Assert.Equal(new[] { "Are you sure to delete 'Drafts, Archive' folders?", "Folders deleted" }, ServerFixture.Answering(DialogResult.Yes, delete));
                Assert.Equal(new[] { "Home" }, FolderNames(form));

                // Home is deleted on the server first, so the form's confirmed delete gets the
                // server's failure text, and the grid ends up empty because the matter has no
                // folders left.
                Row(form, "Home").Cells["Delete"].Value = true;
                DeleteOnServer("5006");
                Assert.Equal(new[] { "Are you sure to delete 'Home' this folder?. If there are files in this folder they will be moved to Home folder.", "The folder does not exist." }, ServerFixture.Answering(DialogResult.Yes, delete));
                Assert.Empty(FolderNames(form));
            }
        }
    }
}
