/*
 * Lists, adds, renames and deletes the folders of one matter through synchronous HTTP GET requests
 * to the server at the configured base URL, so the form waits on each reply. The constructor
 * builds a string from the drive C volume serial, the processor ID and the Windows user name,
 * Base64-encodes it, and stores it in application settings as the token. Each request sends that
 * token and the stored user id as "token" and "uid" headers. FillFolders turns a '|' and '~'
 * delimited reply into grid rows, and the add and delete handlers call it after their server calls
 * to reload the grid. The static strMetterID selects the matter, and the static strFolderID
 * switches the Add button between creating and renaming; a double-click on a row sets it and a
 * rename clears it.
 */
namespace RalvaTra
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Security.Principal;
    using System.Windows.Forms;

    public class FrmAddFolder : Form
    {
        /// <summary>
        /// The handlers read cells by column name ("FolderID", "FolderName", "Delete"), so those
        /// names must match the Name values set in InitializeComponent.
        /// </summary>
        private DataGridView dGViewFolders;
        /// <summary>
        /// Hidden column holding the server's folder id, which rename and delete send back; the
        /// user sees only the name.
        /// </summary>
        private DataGridViewTextBoxColumn FolderID;
        private DataGridViewTextBoxColumn FolderName;
        /// <summary>
        /// Checkbox column whose ticked rows btnDelete_Click deletes; Convert.ToBoolean turns a
        /// never-touched null cell into false, so such rows count as unticked.
        /// </summary>
        private DataGridViewCheckBoxColumn Delete;
        private TextBox txtFolderName;
        private Label lblSubHeading;
        private Button btnDelete;
        private Button btnClose;
        private Button btnAdd;
        private IContainer components = null;
        /// <summary>
        /// Matter whose folders are listed and to which new folders are added; being static it is
        /// set on the class, must hold a value before FillFolders or an add runs, and goes into the
        /// query string as is.
        /// </summary>
        public static string strMetterID = "";
        /// <summary>
        /// Empty means the Add button creates a folder; a folder id means it renames that folder.
        /// Being static, it is shared by every instance of the form.
        /// </summary>
        public static string strFolderID = "";

        public FrmAddFolder()
        {
            InitializeComponent();
            // The token must be in settings before any request is built, because every request
            // reads it; the WMI lookups in getUniqueID run here, so a failure there surfaces from
            // the constructor.
            Properties.Settings.Default.strToken = Encryptdata(getUniqueID("C"));
        }

        public void FillFolders()
        {
            // The matter id is appended to the configured base URL; the token and uid headers
            // added next accompany every request this form sends.
            WebRequest request = WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_get_communicationhistoryByMatterid.php?matterid=" + strMetterID);
            request.Headers.Add("token", Properties.Settings.Default.strToken);
            request.Headers.Add("uid", Convert.ToString(Properties.Settings.Default.UserID));
            // GetResponse blocks until the server answers and throws WebException on an HTTP error
            // status; FillFolders does not catch it, so it reaches the caller.
            WebResponse response = request.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream());
            string responseFromServer = reader.ReadToEnd();
            response.Close();
            // Rows are cleared only after the reply has arrived, so a failed request leaves the
            // previous list on screen.
            dGViewFolders.Rows.Clear();
            int rowIndex = 0;
            int mod = 0;
            // A reply "7~Home|9~Drafts|" splits into "7~Home", "9~Drafts" and a trailing empty
            // string; the loop stops at Count - 2, so only the two folders become rows and the
            // last element is never read. An empty reply splits into one empty element and yields
            // no rows.
            string[] folders = responseFromServer.Split('|');
            while (rowIndex <= (folders.Count() - 2))
            {
                // Element 0 goes to the hidden FolderID cell and element 1 to the name; any
                // further fields are ignored, and an element with no '~' makes folderData[1] throw
                // IndexOutOfRangeException.
                string[] folderData = folders[rowIndex].Split('~');
                ArrayList values = new ArrayList();
                values.Add(folderData[0]);
                values.Add(folderData[1]);
                dGViewFolders.Rows.Add(values.ToArray());
                if (mod == 0)
                {
                    dGViewFolders.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White;
                    mod = 1;
                }
                else
                {
                    dGViewFolders.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White;
                    mod = 0;
                }
                rowIndex++;
            }
        }

        private void btnClose_old_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the string the constructor encodes from a volume serial, the processor ID and the
        /// current Windows account name.
        /// </summary>
        private string getUniqueID(string drive)
        {
            string str;
            string str2;
            // An empty drive falls back to the first drive that reports ready; if none is ready,
            // drive stays empty and the disk lookup gets device id ":".
            if (drive == string.Empty)
            {
                foreach (DriveInfo info in DriveInfo.GetDrives())
                {
                    if (info.IsReady)
                    {
                        drive = info.RootDirectory.ToString();
                        break;
                    }
                }
            }
            // getVolumeSerial appends the colon itself, so a root such as "C:\" is cut to "C"; a
            // bare "C", as the constructor passes, goes through unchanged.
            if (drive.EndsWith(@":\"))
            {
                drive = drive.Substring(0, drive.Length - 2);
            }
            str = this.getVolumeSerial(drive);
            str2 = this.getCPUID();
            return ((str2.Substring(13) + str2.Substring(1, 4)) + str + str2.Substring(4, 4) + WindowsIdentity.GetCurrent().Name);
        }

        /// <summary>
        /// Binds to the Win32_LogicalDisk instance whose DeviceID is the letter plus ':' (for "C",
        /// "C:"); Get() loads it and throws ManagementException when no such disk exists.
        /// </summary>
        private string getVolumeSerial(string drive)
        {
            string str;
            ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + ":\"");
            mo.Get();
            str = mo["VolumeSerialNumber"].ToString();
            mo.Dispose();
            return str;
        }

        /// <summary>
        /// Takes the ProcessorID of the first Win32_Processor instance WMI enumerates; the break
        /// stops after it, so a machine with several processors contributes only one ID. With no
        /// instances the result stays "".
        /// </summary>
        private string getCPUID()
        {
            string str = "";
            using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementClass("win32_processor").GetInstances().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ManagementObject current = (ManagementObject)enumerator.Current;
                    if (str == "")
                    {
                        str = current.Properties["processorID"].Value.ToString();
                        break;
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the Base64 text of the string's UTF-8 bytes, for example "abc" gives "YWJj";
        /// Convert.FromBase64String recovers the original, as no key is involved.
        /// </summary>
        public static string Encryptdata(string password)
        {
            string str = string.Empty;
            byte[] buffer = new byte[password.Length];
            buffer = System.Text.Encoding.UTF8.GetBytes(password);
            return Convert.ToBase64String(buffer);
        }

        #region Button_Event Methods

        private void btnAdd_old_Click(object sender, EventArgs e)
        {
            if (this.txtFolderName.Text == "")
            {
                MessageBox.Show("Please enter folder name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtFolderName.Focus();
            }
            else
            {
                string[] replyParts;
                if (strFolderID == "")
                {
                    WebRequest request = WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_add_folder.php?matterid=" + strMetterID + "&foldername=" + Uri.EscapeDataString(this.txtFolderName.Text));
                    request.Headers.Add("token", Properties.Settings.Default.strToken);
                    request.Headers.Add("uid", Convert.ToString(Properties.Settings.Default.UserID));

                    WebResponse response = request.GetResponse();
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    string responseFromServer = reader.ReadToEnd();
                    this.txtFolderName.Text = "";
                    MessageBox.Show("Folder has been added", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    WebRequest request2 = WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_update_folderByFolderID.php?folderid=" + strFolderID + "&foldername=" + Uri.EscapeDataString(this.txtFolderName.Text));
                    request2.Headers.Add("token", Properties.Settings.Default.strToken);
                    request2.Headers.Add("uid", Convert.ToString(Properties.Settings.Default.UserID));

                    WebResponse response2 = request2.GetResponse();
                    StreamReader reader2 = new StreamReader(response2.GetResponseStream());
                    string responseFromServer = reader2.ReadToEnd();
                    this.txtFolderName.Text = "";
                    replyParts = responseFromServer.Split('~');
                    if (replyParts[0] == "success")
                    {
                        MessageBox.Show("Folder has been updated", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(replyParts[1], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    strFolderID = "";
                }
                this.btnAdd.Text = "Add";
                this.FillFolders();
            }
        }

        private void btnDelete_old_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedCount = 0;
                string folderNames = string.Empty;
                foreach (DataGridViewRow row in dGViewFolders.Rows)
                {
                    bool isSelect = Convert.ToBoolean(row.Cells["Delete"].Value);
                    if (isSelect)
                    {
                        if (selectedCount == 0)
                        {
                            folderNames += row.Cells["FolderName"].Value.ToString();
                        }
                        else
                        {
                            folderNames = folderNames + ", " + row.Cells["FolderName"].Value.ToString();
                        }
                        selectedCount++;
                    }
                }
                string message;
                if (selectedCount > 0)
                {
                    if (selectedCount == 1)
                    {
                        message = "Are you sure to delete '" + folderNames + "' this folder?. If there are files in this folder they will be moved to Home folder.";
                    }
                    else
                    {
                        message = "Are you sure to delete '" + folderNames + "' folders?";
                    }
                    DialogResult result = MessageBox.Show(message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        foreach (DataGridViewRow row2 in dGViewFolders.Rows)
                        {
                            bool isSelect = Convert.ToBoolean(row2.Cells["Delete"].Value);
                            if (isSelect)
                            {
                                string folderID = row2.Cells["FolderID"].Value.ToString();
                                WebRequest request = WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_delete_folderByFolderID.php?folderid=" + folderID);
                                request.Headers.Add("token", Properties.Settings.Default.strToken);
                                request.Headers.Add("uid", Convert.ToString(Properties.Settings.Default.UserID));

                                WebResponse response = request.GetResponse();
                                StreamReader reader = new StreamReader(response.GetResponseStream());
                                string responseFromServer = reader.ReadToEnd();
                            }
                        }
                        if (selectedCount == 1)
                        {
                            MessageBox.Show("Folder has been deleted", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Folders deleted", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        this.FillFolders();
                    }
                }
                else
                {
                    MessageBox.Show("Please select folder for detele", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the form into rename mode: the row's id goes into strFolderID, its name into the
        /// text box, and the button reads "Update" until btnAdd_Click finishes. CurrentRow is null
        /// when the grid has no rows, so nothing changes then.
        /// </summary>
        private void dGViewFolders_DoubleClick(object sender, EventArgs e)
        {
            if (dGViewFolders.CurrentRow != null)
            {
                strFolderID = dGViewFolders.CurrentRow.Cells["FolderID"].Value.ToString();
                this.txtFolderName.Text = dGViewFolders.CurrentRow.Cells["FolderName"].Value.ToString();
                this.btnAdd.Text = "Update";
            }
        }

        /// <summary>
        /// Creates a folder when strFolderID is empty, otherwise renames that folder; either way it
        /// then returns the button to "Add" and reloads the grid from the server.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box is rejected; a name made of spaces passes and is sent.
            if (this.txtFolderName.Text == "")
            {
                MessageBox.Show("Please enter folder name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtFolderName.Focus();
            }
            else
            {
                string[] replyParts;
                if (strFolderID == "")
                {
                    // Uri.EscapeDataString keeps the name from breaking the query string; "Tax &
                    // Fees" is sent as "Tax%20%26%20Fees".
                    WebRequest request = WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_add_folder.php?matterid=" + strMetterID + "&foldername=" + Uri.EscapeDataString(this.txtFolderName.Text));
                    request.Headers.Add("token", Properties.Settings.Default.strToken);
                    request.Headers.Add("uid", Convert.ToString(Properties.Settings.Default.UserID));

                    WebResponse response = request.GetResponse();
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    string responseFromServer = reader.ReadToEnd();
                    response.Close();
                    // The text box is cleared before the reply is checked, so a rejected name has
                    // to be retyped.
                    this.txtFolderName.Text = "";
                    // An add reply has the form of a rename reply below.
                    replyParts = responseFromServer.Split('~');
                    if (replyParts[0] == "success")
                    {
                        MessageBox.Show("Folder has been added", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // replyParts[1] is the server's message; a failure reply without '~'
                        // throws IndexOutOfRangeException here, and this handler has no try block.
                        MessageBox.Show(replyParts[1], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // A rename sends the folder id saved by the double-click, not the matter id.
                    WebRequest request2 = WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_update_folderByFolderID.php?folderid=" + strFolderID + "&foldername=" + Uri.EscapeDataString(this.txtFolderName.Text));
                    request2.Headers.Add("token", Properties.Settings.Default.strToken);
                    request2.Headers.Add("uid", Convert.ToString(Properties.Settings.Default.UserID));

                    WebResponse response2 = request2.GetResponse();
                    StreamReader reader2 = new StreamReader(response2.GetResponseStream());
                    string responseFromServer = reader2.ReadToEnd();
                    response2.Close();
                    this.txtFolderName.Text = "";
                    replyParts = responseFromServer.Split('~');
                    if (replyParts[0] == "success")
                    {
                        MessageBox.Show("Folder has been updated", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(replyParts[1], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Clearing the id returns the form to add mode whether or not the rename
                    // succeeded.
                    strFolderID = "";
                }
                this.btnAdd.Text = "Add";
                // The reload runs after failure replies too, so the grid always shows the server's
                // current list.
                this.FillFolders();
            }
        }

        /// <summary>
        /// Deletes every ticked row after a single confirmation, in two passes over the grid: the
        /// first counts the ticks and builds the names for the prompt, the second sends one delete
        /// request per ticked row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedCount = 0;
                string folderNames = string.Empty;
                // AllowUserToAddRows is false, so Rows holds only folders loaded from the server
                // and never a blank new-row.
                foreach (DataGridViewRow row in dGViewFolders.Rows)
                {
                    bool isSelect = Convert.ToBoolean(row.Cells["Delete"].Value);
                    if (isSelect)
                    {
                        if (selectedCount == 0)
                        {
                            // Names are joined with ", ", so ticking Home and Drafts gives "Home,
                            // Drafts" in the prompt.
                            folderNames += row.Cells["FolderName"].Value.ToString();
                        }
                        else
                        {
                            folderNames = folderNames + ", " + row.Cells["FolderName"].Value.ToString();
                        }
                        selectedCount++;
                    }
                }
                string message;
                // With nothing ticked, no request is sent and only a notice is shown.
                if (selectedCount > 0)
                {
                    if (selectedCount == 1)
                    {
                        message = "Are you sure to delete '" + folderNames + "' this folder?. If there are files in this folder they will be moved to Home folder.";
                    }
                    else
                    {
                        message = "Are you sure to delete '" + folderNames + "' folders?";
                    }
                    DialogResult result = MessageBox.Show(message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        List<string> errors = new List<string>();
                        // The confirmation box is modal, so the ticks read in this pass are the
                        // ones counted in the first pass.
                        foreach (DataGridViewRow row2 in dGViewFolders.Rows)
                        {
                            bool isSelect = Convert.ToBoolean(row2.Cells["Delete"].Value);
                            if (isSelect)
                            {
                                string folderID = row2.Cells["FolderID"].Value.ToString();
                                WebRequest request = WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_delete_folderByFolderID.php?folderid=" + folderID);
                                request.Headers.Add("token", Properties.Settings.Default.strToken);
                                request.Headers.Add("uid", Convert.ToString(Properties.Settings.Default.UserID));

                                WebResponse response = request.GetResponse();
                                StreamReader reader = new StreamReader(response.GetResponseStream());
                                string responseFromServer = reader.ReadToEnd();
                                response.Close();
                                // A delete reply has the form of a rename reply: any other than
                                // "success~..." carries the server's reason after a '~'.
                                string[] replyParts = responseFromServer.Split('~');
                                if (replyParts[0] != "success")
                                {
                                    // A refusal is recorded and the loop goes on, so one refused
                                    // folder does not stop the others from being deleted.
                                    errors.Add(replyParts[1]);
                                }
                            }
                        }
                        // Refused deletes are shown instead of a success message. Otherwise
                        // selectedCount comes from the first pass, so the singular or plural
                        // message matches what the user confirmed.
                        if (errors.Count > 0)
                        {
                            // Each refusal reason appears on its own line.
                            MessageBox.Show(string.Join(Environment.NewLine, errors), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (selectedCount == 1)
                        {
                            MessageBox.Show("Folder has been deleted", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Folders deleted", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Reloading drops the deleted folders from the grid and clears every
                        // checkbox.
                        this.FillFolders();
                    }
                }
                else
                {
                    MessageBox.Show("Please select folder for detele", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                // Any exception, including a WebException partway through the second pass, lands
                // here; deletes already sent stay done, and FillFolders is skipped, so the grid
                // keeps showing them until the next reload.
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form releases
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the grid double-click and the Add, Delete
        /// and Close buttons to their handlers. The Name values given to the columns are the keys
        /// the handlers pass to Cells[...]. The FolderID column, the Delete column and the Delete
        /// button start with Visible set to false, while the folder name column is read-only, so
        /// names change only through the text box and the Add button.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmAddFolder));
            this.dGViewFolders = new DataGridView();
            this.FolderID = new DataGridViewTextBoxColumn();
            this.FolderName = new DataGridViewTextBoxColumn();
            this.Delete = new DataGridViewCheckBoxColumn();
            this.txtFolderName = new TextBox();
            this.lblSubHeading = new Label();
            this.btnDelete = new Button();
            this.btnClose = new Button();
            this.btnAdd = new Button();
            ((ISupportInitialize)this.dGViewFolders).BeginInit();
            this.SuspendLayout();
            this.dGViewFolders.AllowUserToAddRows = false;
            this.dGViewFolders.AllowUserToDeleteRows = false;
            this.dGViewFolders.AllowUserToResizeRows = false;
            this.dGViewFolders.BackgroundColor = Color.White;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;

            this.dGViewFolders.ColumnHeadersDefaultCellStyle = style;
            this.dGViewFolders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGViewFolders.Columns.AddRange(new DataGridViewColumn[] { this.FolderID, this.FolderName, this.Delete });
            this.dGViewFolders.Location = new Point(42, 64);
            this.dGViewFolders.Name = "dGViewFolders";
            this.dGViewFolders.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dGViewFolders.Size = new Size(443, 236);
            this.dGViewFolders.TabIndex = 10;
            this.dGViewFolders.DoubleClick += new EventHandler(this.dGViewFolders_DoubleClick);

            this.FolderID.HeaderText = "FolderID";
            this.FolderID.Name = "FolderID";
            this.FolderID.Visible = false;
            this.FolderName.HeaderText = "Name";
            this.FolderName.Name = "FolderName";
            this.FolderName.ReadOnly = true;
            this.Delete.HeaderText = "Select";
            this.Delete.Name = "Delete";
            this.Delete.Resizable = DataGridViewTriState.True;
            this.Delete.Visible = false;
            this.txtFolderName.Location = new Point(113, 28);
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.Size = new Size(280, 20);
            this.txtFolderName.TabIndex = 9;
            this.lblSubHeading.AutoSize = true;
            this.lblSubHeading.Location = new Point(41, 31);
            this.lblSubHeading.Name = "lblSubHeading";
            this.lblSubHeading.Size = new Size(67, 13);
            this.lblSubHeading.TabIndex = 8;
            this.lblSubHeading.Text = "Folder Name";
            this.btnDelete.Location = new Point(331, 306);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnClose.Location = new Point(410, 306);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnAdd.Location = new Point(399, 26);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(527, 355);
            this.Controls.Add(this.dGViewFolders);
            this.Controls.Add(this.txtFolderName);
            this.Controls.Add(this.lblSubHeading);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Icon = (Icon)manager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddFolder";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add or Remove Folders";
            ((ISupportInitialize)this.dGViewFolders).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
