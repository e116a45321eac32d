/*
 * xUnit tests that drive SavePDfPrinterFile against the shared stub server, finding its controls
 * by name. They cover the greeting and categories, searching by button and by Enter, saving
 * standard input as a PDF to the chosen matter, and the unauthorized path through the key service.
 * The fixture from the "server" collection gives its request log and folder, so tests can check
 * what the form sent and what the server stored. Settings are global, so any test that changes
 * them restores them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalvaTra.Properties;
using Xunit;

namespace RalvaTra.Tests
{
    [Collection("server")]
    public class SavePDfPrinterFileTests
    {
        private readonly ServerFixture server;

        /// <summary>
        /// Puts another file in place of the process's standard input, which SaveDoc reads.
        /// </summary>
        [DllImport("libc")]
        private static extern int dup2(int oldfd, int newfd);

        public SavePDfPrinterFileTests(ServerFixture server)
        {
            this.server = server;
        }

        private static SavePDfPrinterFile Shown()
        {
            SavePDfPrinterFile form = new SavePDfPrinterFile();
            form.Show();
            return form;
        }

        private static void Search(SavePDfPrinterFile form, string query)
        {
            form.Controls["TxtSearch"].Text = query;
            ((Button)form.Controls["BtnSearch"]).PerformClick();
        }

        private static string[] ClientNames(SavePDfPrinterFile form)
        {
            return ((DataGridView)form.Controls["dGViewClients"]).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ClientName"].Value).ToArray();
        }

        [Fact]
        public void Opening_WelcomesTheUserAndListsTheCategoriesWithGeneralSelected()
        {
            using (SavePDfPrinterFile form = Shown())
            {
                Assert.Equal("Welcome Jane Doe(Main Office - 1.0.0.0)", form.Controls["LblVersion"].Text);
                ComboBox categories = (ComboBox)form.Controls["CmbTemplateCategory"];
                Assert.Equal(new[] { "Correspondence", "General", "Court Papers" }, categories.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal("General", categories.SelectedItem.ToString());
            }
        }

        [Fact]
        public void Search_ByButtonOrEnter_ListsTheMattersWhoseNameEmailOrReferenceMatch_OrShowsWhyNot()
        {
            using (SavePDfPrinterFile form = Shown())
            {
                // The server lowercases both the query and the client name, email and matter
                // reference it compares, so this mixed-case query matches two clients by email.
                Search(form, "MAIL.example");
                Assert.Equal(new[] { "Alice Brown", "Bob Carter" }, ClientNames(form));
                Search(form, "dia-1003");
                Assert.Equal(new[] { "Carla Diaz" }, ClientNames(form));
                Search(form, "nobody");
                Assert.Empty(ClientNames(form));

                Control text = form.Controls["TxtSearch"];
                text.Text = "carter";
                // OnKeyUp is protected; calling it with Enter raises KeyUp as a key press would,
                // and the form answers that with a search.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal(new[] { "Bob Carter" }, ClientNames(form));

                // Nothing is expected to listen on port 1, so the search request fails and the
                // form shows one message. The finally block points the settings back at the server
                // for later tests.
                Settings.Default.WebCallURL = "http://127.0.0.1:1/";
                try
                {
                    Assert.Single(ServerFixture.Answering(DialogResult.OK, () => Search(form, "carter")));
                }
                finally
                {
                    ServerFixture.PointSettingsAtServer();
                }
                // After the failure, the loader must be hidden again and the button re-enabled.
                Assert.False(form.Controls["PBLoader"].Visible);
                Assert.True(form.Controls["BtnSearch"].Enabled);
            }
        }

        [Fact]
        public void Save_ConvertsStandardInputToPdfAndUploadsItToTheSelectedMatter_OrOnlyShowsWhyNot()
        {
            using (SavePDfPrinterFile form = Shown())
            {
                Button save = (Button)form.Controls["BtnSelect"];
                // With no row selected, the form refuses before any conversion or request.
                Assert.Equal(new[] { "Please select row." }, ServerFixture.Answering(DialogResult.OK, save.PerformClick));

                Search(form, "Diaz");
                Assert.Equal(new[] { "File has been linked to the matter." }, ServerFixture.Answering(DialogResult.OK, save.PerformClick));
                Assert.True(form.IsDisposed);
            }
            // Exactly one upload is in the log, so this must be the only test that saves. The log
            // line ends with the reply, so a line ending "-> success~12" gives document id 12
            // after skipping the 11 characters of "-> success~".
            string upload = Assert.Single(server.RequestsWith("/ajax_upload_communication_file.php"));
            // These are the matter and client of the row the search for Diaz found.
            Assert.Contains("&property_id=303&client_id=23&", upload);
            Assert.Contains("&templateCategoryid=2&", upload);
            string docID = upload.Substring(upload.IndexOf("-> success~") + 11);
            Assert.Single(server.RequestsWith("/ajax_add_documentopenhistory.php?docid=" + docID + "&uid=7 -> success"));
            byte[] pdf = File.ReadAllBytes(Path.Combine(server.Folder, "uploads", docID + "-PDF001.pdf"));
            Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(pdf, 0, 5));

            File.WriteAllText("not.ps", "this is not PostScript");
            using (FileStream notPostScript = File.OpenRead("not.ps"))
            {
                // dup2 makes descriptor 0, standard input, a copy of this file's descriptor, so
                // the next save reads text that is not PostScript. Closing the stream afterwards
                // leaves descriptor 0 open.
                dup2((int)notPostScript.SafeFileHandle.DangerousGetHandle(), 0);
            }
            using (SavePDfPrinterFile form = Shown())
            {
                Search(form, "Diaz");
                string said = Assert.Single(ServerFixture.Answering(DialogResult.OK, ((Button)form.Controls["BtnSelect"]).PerformClick));
                Assert.StartsWith("There was a PDF generation error.", said);
            }
            // Still exactly one upload, so a failed conversion must send nothing.
            Assert.Single(server.RequestsWith("/ajax_upload_communication_file.php"));
        }

        [Fact]
        public void Unauthorized_AsksTheKeyServiceWhichRefuses_ThenResetsTheSettingsAndSaysSo()
        {
            Settings settings = Settings.Default;
            // Reload drops unsaved changes left by earlier tests, then every setting's value is
            // kept so the finally block can write it back.
            settings.Reload();
            Dictionary<string, object> saved = settings.Properties.Cast<SettingsProperty>().ToDictionary(p => p.Name, p => settings[p.Name]);
            try
            {
                ServerFixture.PointSettingsAtServer();
                // The server does not know user 99, so the constructor's first request comes back
                // unauthorized. Constructing the form is enough to reach the key service.
                settings.UserID = 99;
                Assert.Equal(new[] { "FrmValidateKey" }, ServerFixture.Answering(DialogResult.OK, () => new SavePDfPrinterFile().Dispose()));
                Assert.Single(server.RequestsWith("/ajax_get_UserPCKeyData.php?UserPCKey="));
                // Reload reads the stored values, so these checks pass only if the reset was
                // saved, not just changed in memory.
                settings.Reload();
                Assert.Equal("", settings.WebCallURL);
                Assert.Equal(0, settings.UserID);
                Assert.Equal(0, settings.AgencyID);
            }
            finally
            {
                // Writing every kept value back and saving restores the stored settings for the
                // tests that follow.
                foreach (KeyValuePair<string, object> setting in saved)
                {
                    settings[setting.Key] = setting.Value;
                }
                settings.Save();
                ServerFixture.PointSettingsAtServer();
            }
        }
    }
}
