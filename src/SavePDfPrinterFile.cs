/*
 * Lets the user pick a client matter and save a print job, read from standard input and converted
 * to PDF, to a remote document service. On construction the form loads template categories from
 * the server. Searching fills the grid from a client query, and choosing a row stores the client
 * and matter in fields that SaveDoc then reads. Server calls send a token header made by
 * Base64-encoding a machine-and-user fingerprint. An "unauthorize" reply to the category request
 * sends the user through the key service, which rewrites the persisted settings that every URL is
 * built from. Server replies are delimited text, split on '*', '^', '|' and '~'.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Management;
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace RalvaTra
{
    /// <summary>
    /// Single window for the save flow. Grid selection, the category combo and the private fields
    /// below carry state from the search step to the upload step.
    /// </summary>
    public class SavePDfPrinterFile : Form
    {
        /// <summary>
        /// The selected-client fields are filled by BtnSelect_Click from the current grid row.
        /// FillClients clears the ID and name so a stale selection is not reused after a new
        /// search.
        /// </summary>
        string strSelectedClientID = string.Empty;
        string strSelectedClientName = string.Empty;
        string strSelectedClientEmail = string.Empty;
        string strSelectedCaseRefNum = string.Empty;
        /// <summary>
        /// Zero means no matter chosen, and SaveDoc refuses to upload while it is zero.
        /// </summary>
        int intMatterID = 0;
        /// <summary>
        /// Set from the second '^' section of the client-search reply.
        /// </summary>
        int intSaveTimeEntry = 0;
        /// <summary>
        /// Sent as timeentryid in the upload query and reset to 0 after each upload reply.
        /// </summary>
        int intTimeEntryID = 0;
        /// <summary>
        /// Set from the fourth '^' section of the client-search reply.
        /// </summary>
        string strEmailFileFormat = string.Empty;
        /// <summary>
        /// Holds the text last searched. FillClients reads it and writes it back into the search
        /// box.
        /// </summary>
        string strSearchClientQuery = string.Empty;
        string strEmailID = string.Empty;
        /// <summary>
        /// When this is 1, SaveDoc skips the "linked to the matter" confirmation after a successful
        /// upload.
        /// </summary>
        int intEnableEmailMoveToInboxYNID = 0;
        int intMailModeRply = 0;
        int intBindReplyEmailEvent = 0;
        int intSendPopupShowed = 0;
        /// <summary>
        /// The caption and message texts are shared by the PDF-conversion error dialogs in SaveDoc.
        /// The {0} placeholders are filled with string.Format.
        /// </summary>
        private const string errorDialogCaption = "PDF Scribe";
        private const string errorDialogInstructionPDFGeneration = "There was a PDF generation error.";
        private const string errorDialogInstructionCouldNotWrite = "Could not create the output file.";
        private const string errorDialogInstructionUnexpectedError = "There was an internal error. Enable tracing for details.";
        private const string errorDialogOutputFilenameInvalid = "Output file path is not valid. Check the \"OutputFile\" setting in the config file.";
        private const string errorDialogOutputFilenameTooLong = "Output file path too long. Check the \"OutputFile\" setting in the config file.";
        private const string errorDialogOutputFileAccessDenied = "Access denied - check permissions on output folder.";
        private const string errorDialogTextFileInUse = "{0} is being used by another process.";
        private const string errorDialogTextGhostScriptConversion = "Ghostscript error code {0}.";
        private const string warnFileNotDeleted = "{0} could not be deleted.";

        private System.Windows.Forms.ComboBox CmbTemplateCategory;
        private System.Windows.Forms.PictureBox PBLoader;
        private System.Windows.Forms.Label LblVersion;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BtnSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtSearch;
        private System.Windows.Forms.Button BtnSelect;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn CountryDailingCode;
        private System.Windows.Forms.DataGridViewImageColumn Mobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn HdnMobile;
        private System.Windows.Forms.DataGridViewImageColumn Landline;
        private System.Windows.Forms.DataGridViewTextBoxColumn HdnLandline;
        private System.Windows.Forms.DataGridViewTextBoxColumn landlordid;
        private System.Windows.Forms.DataGridViewTextBoxColumn MatterRefNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn MatterName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClientName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MatterID;
        private System.Windows.Forms.DataGridView dGViewClients;
        /// <summary>
        /// Designer container. Dispose releases it, and with it the tooltip created against it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
          
        /// <summary>
        /// Builds the controls first, because the tooltip, the version label and the category combo
        /// must exist before they are used. It then fetches categories, so a network round trip
        /// happens while the form is being constructed.
        /// </summary>
        public SavePDfPrinterFile()
        {     
            InitializeComponent();
            
            toolTip1.SetToolTip(this.BtnSearch, "Search by client name, email or reference");           
            // Shows the user name, server name and build number that ValidateKey stores in the
            // persisted settings.
            LblVersion.Text="Welcome "+Properties.Settings.Default.UserName+"("+Properties.Settings.Default.ServerName+" - "+Properties.Settings.Default.BuildVersionNo+")";
            FillTemplatesCategory();
        }
        /// <summary>
        /// Fills the "Save In" combo from the server. A reply such as
        /// "success*3~general|7~letters|" yields two items, (general, 3) and (letters, 7). An
        /// unauthorized reply hands off to ValidateKey, which calls this method again once the key
        /// is re-registered.
        /// </summary>
        public void FillTemplatesCategory()
        {                  
            try
            {
                 HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_get_template_category_forsave.php?aid=" + Properties.Settings.Default.AgencyID+ "&uid=" + Properties.Settings.Default.UserID);
                // The token is the Base64 text of the machine fingerprint for drive C, and the
                // server checks it together with the uid header.
                request.Headers.Add("token", Encryptdata(getUniqueID("C")));
                request.Headers.Add("uid", Properties.Settings.Default.UserID.ToString());
                WebResponse response = request.GetResponse();
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();
                response.Close();
                int intCatID = 0;                
                // The part before '*' is the status. A reply with no '*' has a single element, so
                // strTemp[1] throws and the catch shows the exception message.
                string[] strTemp = responseFromServer.Split('*');
                if (strTemp[0] == "success")
                {
                    string[] strTmpMainData = strTemp[1].Split('|');
                    CmbTemplateCategory.Items.Clear();
                    // Each record ends with '|', so the split leaves an empty last element.
                    // Looping to Count()-2 skips it. For example, "3~general|7~letters|" splits
                    // into three parts and only indexes 0 and 1 are read.
                    for (intCatID = 0; intCatID <= strTmpMainData.Count()-2; intCatID++)
                    {
                        string[] strTmpCatData = strTmpMainData[intCatID].Split('~');
                        // Records are "id~name". A non-numeric id makes int.Parse throw, and the
                        // catch below reports it while the items added so far remain.
                        CmbTemplateCategory.Items.Add(new Item(strTmpCatData[1], int.Parse(strTmpCatData[0])));
                    }
                    if (CmbTemplateCategory.Items.Count > 0)
                    {
                        // FindString is a case-insensitive prefix match, so any name starting with
                        // "general" is chosen. If none matches, the first item is selected, which
                        // keeps SelectedItem non-null for SaveDoc whenever categories exist.
                        if (CmbTemplateCategory.FindString("general") != -1)
                            CmbTemplateCategory.SelectedIndex = CmbTemplateCategory.FindString("general");
                        else
                            CmbTemplateCategory.SelectedIndex = 0;
                    }
                }
                else
                {
                    
                    // An "unauthorize" status re-registers this PC through the key service. The
                    // string passed in tells ValidateKey which loader to run again.
                    if (strTemp[1] == "unauthorize")
                        ValidateKey("FillTemplatesCategory()");
                    else
                        MessageBox.Show(strTemp[1], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Asks the key service for this PC's account details and stores them in the persisted
        /// settings. It then registers a fresh token and, when called from FillTemplatesCategory,
        /// reruns that method. If the service reports anything other than success, the settings are
        /// wiped and the key-entry dialog is shown modally.
        /// </summary>
        public void ValidateKey(string strOpenFormName)
        {
            Form loading = new FrmLoading();
            loading.TopMost = true;
            loading.Show();
            // Pumps the message queue so the loading form paints before the blocking web calls
            // that follow.
            Application.DoEvents();
            try
            {
                
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.KeyServiceURL + "ajax_get_UserPCKeyData.php?UserPCKey=" + Encryptdata(getUniqueID("C")));
                WebResponse response = request.GetResponse();
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();
                if (responseFromServer != "")
                {
                    // A successful reply has the form
                    // success~url~server~userId~email~name~agencyId~role. Indexes 3, 6 and 7 must
                    // be integers or int.Parse throws into the silent catch.
                    string[] strTemp = responseFromServer.Split('~');
                    if (strTemp[0] == "success")
                    {
                        Properties.Settings.Default.WebCallURL = strTemp[1];
                        Properties.Settings.Default.ServerName = strTemp[2];
                        // Uses the ClickOnce deployment version when the app is network-deployed,
                        // and the assembly version otherwise.
                        string version = System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed
                                ? System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString()
                                : System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        Properties.Settings.Default.BuildVersionNo = version;
                        Properties.Settings.Default.UserID = int.Parse(strTemp[3]);
                        Properties.Settings.Default.UserEmail = strTemp[4];
                        Properties.Settings.Default.UserName = strTemp[5];
                        Properties.Settings.Default.AgencyID = int.Parse(strTemp[6]);
                        Properties.Settings.Default.UserRole = int.Parse(strTemp[7]);
                        // Save persists the new values, so later requests and later runs use the
                        // returned URL and IDs.
                        Properties.Settings.Default.Save();

                        // Registers the same fingerprint token that later requests send in their
                        // token header. The reply is read but not checked.
                        HttpWebRequest request1 = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_add_token.php?uid=" + Properties.Settings.Default.UserID + "&t=" + Encryptdata(getUniqueID("C")));
                        WebResponse response1 = request1.GetResponse();
                        Stream dataStream1 = response1.GetResponseStream();
                        StreamReader reader1 = new StreamReader(dataStream1);
                        string responseFromServer1 = reader1.ReadToEnd();
                        loading.Close();
                        // The method is chosen by matching its name as a string, so a renamed
                        // caller must also change this literal.
                        if (strOpenFormName == "FillTemplatesCategory()")
                        {
                            FillTemplatesCategory();
                        }

                    }
                    else
                    {
                        loading.Close();
                        // Clears the stored account before the key dialog, so nothing keeps
                        // pointing at the old server.
                        ResetData();
                        FrmValidateKey key = new FrmValidateKey();
                        DialogResult dialogResult = key.ShowDialog();

                    }
                }
                else
                {
                    loading.Close();
                }
            }
            catch (Exception)
            {
                loading.Close();

            }
        }
        /// <summary>
        /// Blanks every account setting that ValidateKey fills and persists the blank values.
        /// </summary>
        public void ResetData()
        {
            try
            {
                Properties.Settings.Default.WebCallURL = "";
                Properties.Settings.Default.ServerName = "";
                Properties.Settings.Default.BuildVersionNo = "";
                Properties.Settings.Default.UserID = 0;
                Properties.Settings.Default.UserEmail = "";
                Properties.Settings.Default.UserName = "";
                Properties.Settings.Default.AgencyID = 0;
                Properties.Settings.Default.UserRole = 0;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private string getUniqueID(string drive)
        {
            if (drive == string.Empty)
            {
                //find first local drive
                foreach (DriveInfo proc in DriveInfo.GetDrives())
                {
                    if (proc.IsReady)
                    {
                        drive = proc.RootDirectory.ToString();
                        break;
                    }
                }
            }

            // Trimming the ":\" lets getVolumeSerial append ':' itself, so both "C" and "C:\" end
            // up as device ID "C:".
            if (drive.EndsWith(":\\"))
            {
                //C:\ -> C
                drive = drive.Substring(0, drive.Length - 2);
            }

            string volumeSerial = getVolumeSerial(drive);
            string cpuID = getCPUID();
            // Substring(13) requires a processor ID of at least 13 characters, and Substring(4,4)
            // one of at least 8. A shorter or empty ID throws ArgumentOutOfRangeException.
            return cpuID.Substring(13) + cpuID.Substring(1, 4) + volumeSerial + cpuID.Substring(4, 4)+System.Security.Principal.WindowsIdentity.GetCurrent().Name;
        }
        private string getVolumeSerial(string drive)
        {
            // WMI lookup of the logical disk whose DeviceID is the drive letter plus ':'. Get()
            // loads its properties and throws if no such disk exists.
            ManagementObject disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + drive + @":""");
            disk.Get();
            string volumeSerial = disk["VolumeSerialNumber"].ToString();
            disk.Dispose();

            return volumeSerial;
        }
        /// <summary>
        /// Returns the ProcessorId of the first processor WMI lists, or "" when none is listed. The
        /// "" check together with the break means only one instance is ever read.
        /// </summary>
        private string getCPUID()
        {
            string cpuInfo = "";
            ManagementClass mc = new ManagementClass("win32_processor");
            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc)
            {

                if (cpuInfo == "")
                {
                    cpuInfo = mo.Properties["processorID"].Value.ToString();
                    break;
                }
            }
            return cpuInfo;
        }  
        /// <summary>
        /// Returns the Base64 form of the UTF-8 bytes, for example "AB" becomes "QUI=". The array
        /// allocated from password.Length is replaced by the result of GetBytes, and a null
        /// argument throws.
        /// </summary>
        public static string Encryptdata(string password)
        {
            string strmsg = string.Empty;
            byte[] encode = new byte[password.Length];
            encode = Encoding.UTF8.GetBytes(password);
            strmsg = Convert.ToBase64String(encode);
            return strmsg;
        }
        /// <summary>
        /// Runs the client search and rebuilds the grid. The reply is
        /// "success*rows^timeEntry^…^fileFormat", where rows are '|'-terminated and each row is a
        /// '~' list of at least nine fields.
        /// </summary>
        public void FillClients()
        {                                               
            try
            {
                strSelectedClientID = "";
                strSelectedClientName = "";
                TxtSearch.Text = strSearchClientQuery;
                // EscapeDataString encodes the query so characters such as '&' or spaces cannot
                // break the URL parameters.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_get_agency_clients_search_forWord.php?aid=" + Properties.Settings.Default.AgencyID + "&sq=" + Uri.EscapeDataString(strSearchClientQuery ?? ""));
                request.Headers.Add("token", Encryptdata(getUniqueID("C")));
                request.Headers.Add("uid", Properties.Settings.Default.UserID.ToString());
                WebResponse response = request.GetResponse();
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();
                response.Close();

                // The old rows are removed before the status is checked, so a failed search leaves
                // an empty grid.
                dGViewClients.Rows.Clear();

                string[] strTemp = responseFromServer.Split('*');
                int intRowID = 0;
                int mod = 0;
                if (strTemp[0] == "success")
                {
                    string[] strTmpMainData = strTemp[1].Split('^');
                    string[] strTmpData = strTmpMainData[0].Split('|');

                    // Like the category list, each row ends with '|', so the empty element after
                    // the last separator is skipped.
                    for (intRowID = 0; intRowID <= strTmpData.Count()-2; intRowID++)
                    {
                        string[] strTempData = strTmpData[intRowID].Split('~');
                        ArrayList gridarray = new ArrayList();
                        // The values are added in grid column order: name, email, case name, ref,
                        // client ID, landline, landline icon, mobile, mobile icon, matter ID,
                        // dialling code. So reply field 1 becomes column 4 (client ID) and field 6
                        // becomes column 9 (matter ID), which BtnSelect_Click reads.
                        gridarray.Add(strTempData[0]);
                        gridarray.Add(strTempData[2]);
                        gridarray.Add(strTempData[7]);
                        gridarray.Add(strTempData[3]);
                        gridarray.Add(strTempData[1]);
                        gridarray.Add(strTempData[4]);
                        Image wallpaper = new Bitmap(RalvaTra.Properties.Resources.telephone);
                        gridarray.Add(wallpaper);
                        gridarray.Add(strTempData[5]);
                        wallpaper = new Bitmap(RalvaTra.Properties.Resources.smartphone);
                        gridarray.Add(wallpaper);
                        gridarray.Add(strTempData[6]);
                        gridarray.Add(strTempData[8]);
                        dGViewClients.Rows.Add(gridarray.ToArray());

                        // Both branches set the same colour, so every row ends up white and mod
                        // only toggles.
                        if (mod == 0)
                        {
                            dGViewClients.Rows[intRowID].DefaultCellStyle.BackColor = Color.White;
                            mod = 1;
                        }
                        else
                        {
                            dGViewClients.Rows[intRowID].DefaultCellStyle.BackColor = Color.White;
                            mod = 0;
                        }
                    }
                    // These need at least four '^' sections. If [1] is not an integer, the catch
                    // shows the parse error while the rows already added remain.
                    intSaveTimeEntry = Int32.Parse(strTmpMainData[1]);
                    strEmailFileFormat = strTmpMainData[3];
                }
                else
                {
                    MessageBox.Show(strTemp[1], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Posts two files as a multipart/form-data body built entirely in memory, each part
        /// preceded by a description field. It returns the server's reply text, or "" after showing
        /// the error. Unlike the one-file overload, it adds no token or uid headers.
        /// </summary>
        public string upload2(string uri, string filePath,string filePath2)
        {
            try
            {
                var httpRequest = (HttpWebRequest)WebRequest.Create(uri);
                string boundary = "----SomeRandomText";
                string filePath1 = filePath;

                httpRequest.Method = "POST";
                httpRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                httpRequest.KeepAlive = true;
                httpRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;


                MemoryStream memStream = new System.IO.MemoryStream();
                // Text goes through this writer and file bytes go straight into memStream. Each
                // Flush before a raw write keeps the headers ahead of the bytes that follow them.
                StreamWriter writer = new StreamWriter(memStream);
                string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
                string headerTemplate = "Content-Disposition: form-data;name=\"{0}\";filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
                writer.Write("\r\n--" + boundary + "\r\n");
                writer.Write(formdataTemplate, "myFileDescription", "A sample file description");
                writer.Write("\r\n--" + boundary + "\r\n");
                // The part's Content-Type is the file extension itself, for example ".pdf".
                writer.Write(headerTemplate, "file", Path.GetFileName(filePath1), Path.GetExtension(filePath1));
                writer.Flush();

                FileStream fileStream = new FileStream(filePath1, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[1024];
                int bytesRead = 0;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    memStream.Write(buffer, 0, bytesRead);
                }
                fileStream.Close();

                writer.Write("\r\n--" + boundary + "\r\n");
                writer.Write(formdataTemplate, "myFileDescription", "A sample file description");
                writer.Write("\r\n--" + boundary + "\r\n");
                writer.Write(headerTemplate, "file2", Path.GetFileName(filePath2), Path.GetExtension(filePath2));
                writer.Flush();

                FileStream fileStream1 = new FileStream(filePath2, FileMode.Open, FileAccess.Read);
                byte[] buffer1 = new byte[1024];
                int bytesRead1 = 0;
                while ((bytesRead1 = fileStream1.Read(buffer1, 0, buffer1.Length)) != 0)
                {
                    memStream.Write(buffer1, 0, bytesRead1);
                }
                fileStream1.Close();

                // The closing delimiter is the boundary followed by "--". The server relies on it
                // to find the end of the last part.
                writer.Write("\r\n--" + boundary + "--\r\n");
                writer.Flush();
                // The length has to be set before GetRequestStream, and it is known exactly here
                // because the whole body is already buffered.
                httpRequest.ContentLength = memStream.Length;

                
                using (System.IO.Stream requestStream = httpRequest.GetRequestStream())
                {
                    memStream.WriteTo(requestStream);
                }
                memStream.Close();


                var response = httpRequest.GetResponse();
                var stream2 = new StreamReader(response.GetResponseStream());
                string str=stream2.ReadToEnd();
                response.Close();
                return str;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }
        /// <summary>
        /// One-file form of the multipart upload that also sends the token and uid headers. SaveDoc
        /// uses it for the converted PDF, and it returns the reply text or "" on error.
        /// </summary>
        public string upload2(string uri, string filePath)
        {
            try
            {
                var httpRequest = (HttpWebRequest)WebRequest.Create(uri);
                httpRequest.Headers.Add("token", Encryptdata(getUniqueID("C")));
                httpRequest.Headers.Add("uid", Properties.Settings.Default.UserID.ToString());
                string boundary = "----SomeRandomText";
                string filePath1 = filePath;               

                httpRequest.Method = "POST";
                httpRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                httpRequest.KeepAlive = true;
                httpRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;


                MemoryStream memStream = new System.IO.MemoryStream();
                StreamWriter writer = new StreamWriter(memStream);
                string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
                string headerTemplate = "Content-Disposition: form-data;name=\"{0}\";filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
                writer.Write("\r\n--" + boundary + "\r\n");
                writer.Write(formdataTemplate, "myFileDescription", "A sample file description");
                writer.Write("\r\n--" + boundary + "\r\n");
                writer.Write(headerTemplate, "file", Path.GetFileName(filePath1), Path.GetExtension(filePath1));
                writer.Flush();

                // The whole file is copied into memory in 1 KB chunks, so memory use grows with
                // the file size.
                FileStream fileStream = new FileStream(filePath1, FileMode.Open, FileAccess.Read);
                byte[] buffer = new byte[1024];
                int bytesRead = 0;
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    memStream.Write(buffer, 0, bytesRead);
                }
                fileStream.Close();

                writer.Write("\r\n--" + boundary + "--\r\n");
                writer.Flush();
                httpRequest.ContentLength = memStream.Length;


                using (System.IO.Stream requestStream = httpRequest.GetRequestStream())
                {
                    memStream.WriteTo(requestStream);
                }
                memStream.Close();


                var response = httpRequest.GetResponse();
                var stream2 = new StreamReader(response.GetResponseStream());
                string str = stream2.ReadToEnd();
                response.Close();
                return str;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// DefaultDesktopOnly shows the box on the active desktop even when this form has no owner
        /// window.
        /// </summary>
        private static void DisplayErrorMessage(string boxCaption, string boxMessage)
        {
            MessageBox.Show(boxMessage, boxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }
        /// <summary>
        /// Converts the print job on standard input to PDF, uploads it against the selected client
        /// and matter, and then logs a document-open entry for the returned document ID. A client
        /// ID and a non-zero matter ID must already be set. Only parent ID "0" takes the upload
        /// path.
        /// </summary>
        public void SaveDoc(string strParentID,string strFileName)
        {
            string retVal = string.Empty;
            Form loading = new FrmLoading();
            loading.TopMost = true;
            loading.Show();
            Application.DoEvents();
            // Finds the label by name and changes the loading form's text to "Saving File...".
            foreach (Control ctl in loading.Controls)
            {
                if (ctl.Name == "lblLoadingText")
                {
                    ctl.Text = "Saving File...";
                    break;
                }
            }
            try
            {
                string strAssociateID = string.Empty;
                if (strSelectedClientID != "")
                {
                    if (intMatterID != 0)
                    {
                        if (strParentID == "0")
                        {
                            Regex regexObj = new Regex(@"[\\/:*?""<>|&#;~%{}',]");
                            string strFileNamePDF = string.Empty;
                            string strFileExtensionPDF = string.Empty;
                            HttpWebRequest request1 = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_get_docsavepath.php?cid=" + strSelectedClientID + "&mid=" + intMatterID + "&uid=" + Properties.Settings.Default.UserID + "&parentid=" + strParentID);
                            // GetTempFileName creates an empty temporary file, which receives the
                            // raw print data.
                            string pdfIn = System.IO.Path.GetTempFileName();
                            string pdfOut = string.Empty;
                            try
                            {

                                // The print job arrives as bytes on this process's standard input
                                // and is copied unchanged into the temporary file.
                                using (BinaryReader binaryStdin = new BinaryReader(Console.OpenStandardInput()))
                                { 
                                    using (FileStream fileStreamOut = new FileStream(pdfIn, FileMode.Create, FileAccess.ReadWrite)) 
                                    { 
                                        binaryStdin.BaseStream.CopyTo(fileStreamOut); 
                                    }
                                }

                                string fileName = "PDF001.pdf";                                    
                                // The output goes into a folder named after the temporary file
                                // without its extension. For example, "…\Temp\tmp1A2B.tmp" gives
                                // "…\Temp\tmp1A2B\PDF001.pdf", and the next line creates that
                                // folder.
                                string finalPath = Path.Combine(Path.ChangeExtension(pdfIn, null), fileName);
                                pdfOut = finalPath;
                                Directory.CreateDirectory(Path.GetDirectoryName(pdfOut));
                                    
                                // Standard Ghostscript batch options render the input file through
                                // the pdfwrite device into pdfOut. The trailing -c PostScript sets
                                // the PDF's Creator entry with a DOCINFO pdfmark, and -f ends the
                                // command string.
                                string[] gsArgs = {"-dBATCH", "-dNOPAUSE", "-dSAFER", "-sDEVICE=pdfwrite", string.Format("-sOutputFile={0}", pdfOut), pdfIn, "-c", "[/Creator(ITSecPrinter (PSCRIPT5)) /DOCINFO pdfmark", "-f" };
                               
                                GhostScript64.CallAPI(gsArgs);
                                    
                             }
                             catch (IOException)
                             {
                                   DisplayErrorMessage(errorDialogCaption, errorDialogInstructionCouldNotWrite + Environment.NewLine + string.Format("{0} is in use.", pdfOut));
                                   loading.Close();
                                   return;
                              }
                              catch (UnauthorizedAccessException )
                              {
                                   DisplayErrorMessage(errorDialogCaption, errorDialogInstructionCouldNotWrite + Environment.NewLine + string.Format("Insufficient privileges to either create or delete {0}", pdfOut));
                                   loading.Close();
                                   return;
                               }
                                catch (System.Runtime.InteropServices.ExternalException gsException)
                                {
                                     // An ExternalException from the conversion call carries an
                                     // error code, which the dialog shows through
                                     // errorDialogTextGhostScriptConversion.
                                     DisplayErrorMessage(errorDialogCaption, errorDialogInstructionPDFGeneration + Environment.NewLine + string.Format(errorDialogTextGhostScriptConversion, gsException.ErrorCode.ToString()));
                                     loading.Close();
                                     return;
                                }
                                finally
                                {
                                    try
                                    {
                                        // The temporary input is removed on every path, including
                                        // the early returns above, and any delete failure is
                                        // ignored. The PDF in pdfOut is left on disk.
                                        File.Delete(pdfIn);
                                    }
                                    catch
                                    {
                                    }
                                }

                            DateTime tCurrent = DateTime.Now;
                            // The PDF is sent with the chosen category ID and the current date and
                            // time in yyyy-MM-dd and HH:mm:ss form. If no category is selected,
                            // the "as Item" cast yields null and .Value throws into the outer
                            // catch.
                            retVal = upload2(Properties.Settings.Default.WebCallURL + "ajax_upload_communication_file.php?agencyid=" +Properties.Settings.Default.AgencyID.ToString() + "&userid=" +Properties.Settings.Default.UserID.ToString() + "&property_id=" + intMatterID + "&client_id=" + strSelectedClientID + "&OSVersion=" + Environment.OSVersion.ToString() + "&EntryID=&ReceivedByEntryID=&ReceivedOnBehalfOfEntryID=&parentid=0&folderid=0&IsEmailYNID=1&timeentryid=" + intTimeEntryID + "&parentsequanceid=&version=&sequancenumber=&templateid=0&templateCategoryid=" + (CmbTemplateCategory.SelectedItem as Item).Value + "&allowDocVersionynid=&FileAliasOriginal=" + strFileExtensionPDF + "&FileAliasName=" + strFileNamePDF + "&EmailRecDate=" + tCurrent.ToString("yyyy-MM-dd") + "&EmailRecTime=" + tCurrent.ToString("HH:mm:ss") + "&hasattachments=0&inoutbound=1", pdfOut);                            
                            request1.Headers.Add("token", Encryptdata(getUniqueID("C")));
                            request1.Headers.Add("uid", Properties.Settings.Default.UserID.ToString());
                            strEmailID = "";
                            // A successful reply is "success~documentId". A document ID of "0" is
                            // treated as not saved.
                            string[] strTemp = retVal.Split('~');
                            string msg = string.Empty;
                            intTimeEntryID = 0;
                            if (strTemp[0] == "success")
                            {
                                // Records an open-history entry for the new document. The reply is
                                // read but not examined.
                                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.WebCallURL + "ajax_add_documentopenhistory.php?docid=" + strTemp[1] + "&uid=" + Properties.Settings.Default.UserID);
                                request2.Headers.Add("token", Encryptdata(getUniqueID("C")));
                                request2.Headers.Add("uid", Properties.Settings.Default.UserID.ToString());
                                WebResponse response2 = request2.GetResponse();
                                Stream dataStream2 = response2.GetResponseStream();
                                StreamReader reader2 = new StreamReader(dataStream2);
                                string responseFromServer = reader2.ReadToEnd();
                                response2.Close();
                                if (strTemp[1] != "0")
                                {
                                    loading.Close();
                                    if (intEnableEmailMoveToInboxYNID != 1)
                                        MessageBox.Show("File has been linked to the matter.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);                                        
                                    

                                }
                                else
                                {
                                    loading.Close();
                                    MessageBox.Show("File has not been saved to matter. Please check your internet connection, close this email and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                

                            }
                            else
                            {
                                loading.Close();
                                MessageBox.Show(strTemp[1], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }
                        }                       
                    }
                    else
                    {
                        loading.Close();
                        MessageBox.Show("Please select matter.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    loading.Close();
                    MessageBox.Show("Please select client.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                loading.Close();
                // This exact message text gets a friendlier notice. Every other failure shows its
                // raw exception message.
                if (ex.Message == "The item has been moved or deleted.")
                    MessageBox.Show("This message has been moved. Click OK to close.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Stores the box text as the current query before FillClients runs, because FillClients
        /// reads the field rather than the box. The button is disabled until the search finishes.
        /// </summary>
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            PBLoader.Visible = true;
            BtnSearch.Enabled = false;
            strSearchClientQuery = TxtSearch.Text;
            FillClients();
            PBLoader.Visible = false;
            BtnSearch.Enabled = true;
        }

        /// <summary>
        /// Enter in the search box runs the same steps as the Search button.
        /// </summary>
        private void TxtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                PBLoader.Visible = true;
                BtnSearch.Enabled = false;
                strSearchClientQuery = TxtSearch.Text;
                FillClients();
                PBLoader.Visible = false;
                BtnSearch.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the current row by column index: 0 name, 1 email, 3 case ref, 4 client ID, 9
        /// matter ID. These indexes match the order in which FillClients adds the values. It then
        /// saves the document and closes the form whatever the outcome.
        /// </summary>
        private void BtnSelect_Click(object sender, EventArgs e)
        {
            int intSelectedCount = dGViewClients.Rows.GetRowCount(DataGridViewElementStates.Selected);
            if (intSelectedCount > 0)
            {
                if (CmbTemplateCategory.Items.Count > 0)
                {
                    // With FullRowSelect and MultiSelect off, the current cell's row is the one
                    // selected row.
                    Object intClientNameCellValue = dGViewClients.Rows[dGViewClients.CurrentCell.RowIndex].Cells[0].Value;
                    Object intClientEmailCellValue = dGViewClients.Rows[dGViewClients.CurrentCell.RowIndex].Cells[1].Value;
                    Object intClientRefNumberCellValue = dGViewClients.Rows[dGViewClients.CurrentCell.RowIndex].Cells[3].Value;
                    Object intClientIDCellValue = dGViewClients.Rows[dGViewClients.CurrentCell.RowIndex].Cells[4].Value;
                    Object intMatterIDCellValue = dGViewClients.Rows[dGViewClients.CurrentCell.RowIndex].Cells[9].Value;
                    strSelectedClientID = intClientIDCellValue.ToString();
                    strSelectedClientName = intClientNameCellValue.ToString();
                    strSelectedClientEmail = intClientNameCellValue.ToString() + " <" + intClientEmailCellValue.ToString() + ">";
                    strSelectedCaseRefNum = intClientRefNumberCellValue.ToString();
                    // The matter ID column must hold an integer. int.Parse throws here otherwise,
                    // and this handler has no catch.
                    intMatterID = int.Parse(intMatterIDCellValue.ToString());
                    SaveDoc("0", "");
                    this.Close();
                }
                else
                {
                    MessageBox.Show("There is no template category.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CmbTemplateCategory.Focus();
                }
            }
            else
            {
                MessageBox.Show("Please select row.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Disposes the designer container, and so the tooltip, then lets the base form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order passed to Columns.AddRange sets the cell indexes that
        /// FillClients fills and BtnSelect_Click reads, so reordering columns shifts both.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SavePDfPrinterFile));
            this.CmbTemplateCategory = new System.Windows.Forms.ComboBox();
            this.PBLoader = new System.Windows.Forms.PictureBox();
            this.LblVersion = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtSearch = new System.Windows.Forms.TextBox();
            this.BtnSelect = new System.Windows.Forms.Button();
            this.lblHeading = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.CountryDailingCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mobile = new System.Windows.Forms.DataGridViewImageColumn();
            this.HdnMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Landline = new System.Windows.Forms.DataGridViewImageColumn();
            this.HdnLandline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.landlordid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MatterRefNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MatterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClientName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MatterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dGViewClients = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.PBLoader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGViewClients)).BeginInit();
            this.SuspendLayout();
            // 
            // CmbTemplateCategory
            // 
            this.CmbTemplateCategory.FormattingEnabled = true;
            this.CmbTemplateCategory.Location = new System.Drawing.Point(263, 387);
            this.CmbTemplateCategory.Name = "CmbTemplateCategory";
            this.CmbTemplateCategory.Size = new System.Drawing.Size(258, 21);
            this.CmbTemplateCategory.TabIndex = 52;
            // 
            // PBLoader
            // 
            this.PBLoader.BackColor = System.Drawing.Color.White;
            this.PBLoader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PBLoader.Image = RalvaTra.Properties.Resources.Loading;
            this.PBLoader.Location = new System.Drawing.Point(349, 163);
            this.PBLoader.Name = "PBLoader";
            this.PBLoader.Size = new System.Drawing.Size(102, 102);
            this.PBLoader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PBLoader.TabIndex = 51;
            this.PBLoader.TabStop = false;
            this.PBLoader.UseWaitCursor = true;
            this.PBLoader.Visible = false;
            this.PBLoader.WaitOnLoad = true;
            // 
            // LblVersion
            // 
            this.LblVersion.AutoSize = true;
            this.LblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblVersion.Location = new System.Drawing.Point(24, 421);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.Size = new System.Drawing.Size(27, 9);
            this.LblVersion.TabIndex = 50;
            this.LblVersion.Text = "1.0.0.0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(213, 390);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 53;
            this.label2.Text = "Save In";
            // 
            // BtnSearch
            // 
            this.BtnSearch.Location = new System.Drawing.Point(691, 21);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(75, 23);
            this.BtnSearch.TabIndex = 49;
            this.BtnSearch.Text = "Search";
            this.BtnSearch.UseVisualStyleBackColor = true;
            this.BtnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(404, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 48;
            this.label1.Text = "Search";
            // 
            // TxtSearch
            // 
            this.TxtSearch.Location = new System.Drawing.Point(453, 21);
            this.TxtSearch.Name = "TxtSearch";
            this.TxtSearch.Size = new System.Drawing.Size(232, 20);
            this.TxtSearch.TabIndex = 47;
            this.TxtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtSearch_KeyUp);
            // 
            // BtnSelect
            // 
            this.BtnSelect.Location = new System.Drawing.Point(538, 385);
            this.BtnSelect.Name = "BtnSelect";
            this.BtnSelect.Size = new System.Drawing.Size(159, 23);
            this.BtnSelect.TabIndex = 46;
            this.BtnSelect.Text = "Save to the selected matter";
            this.BtnSelect.UseVisualStyleBackColor = true;
            this.BtnSelect.Click += new System.EventHandler(this.BtnSelect_Click);
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(22, 20);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(145, 20);
            this.lblHeading.TabIndex = 45;
            this.lblHeading.Text = "Please select a row";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(703, 385);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 44;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CountryDailingCode
            // 
            this.CountryDailingCode.HeaderText = "CountryDailingCode";
            this.CountryDailingCode.Name = "CountryDailingCode";
            this.CountryDailingCode.ReadOnly = true;
            this.CountryDailingCode.Visible = false;
            // 
            // Mobile
            // 
            this.Mobile.HeaderText = "Call Mobile";
            this.Mobile.Name = "Mobile";
            this.Mobile.ReadOnly = true;
            this.Mobile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Mobile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Mobile.Visible = false;
            // 
            // HdnMobile
            // 
            this.HdnMobile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.HdnMobile.HeaderText = "Mobile";
            this.HdnMobile.Name = "HdnMobile";
            this.HdnMobile.ReadOnly = true;
            this.HdnMobile.Visible = false;
            // 
            // Landline
            // 
            this.Landline.HeaderText = "Call Landline";
            this.Landline.Name = "Landline";
            this.Landline.ReadOnly = true;
            this.Landline.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Landline.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Landline.Visible = false;
            // 
            // HdnLandline
            // 
            this.HdnLandline.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.HdnLandline.HeaderText = "Landline";
            this.HdnLandline.Name = "HdnLandline";
            this.HdnLandline.ReadOnly = true;
            this.HdnLandline.Visible = false;
            // 
            // landlordid
            // 
            this.landlordid.HeaderText = "landlordid";
            this.landlordid.Name = "landlordid";
            this.landlordid.ReadOnly = true;
            this.landlordid.Visible = false;
            // 
            // MatterRefNumber
            // 
            this.MatterRefNumber.HeaderText = "Case Ref No.";
            this.MatterRefNumber.Name = "MatterRefNumber";
            this.MatterRefNumber.ReadOnly = true;
            // 
            // MatterName
            // 
            this.MatterName.HeaderText = "Case Name";
            this.MatterName.Name = "MatterName";
            this.MatterName.ReadOnly = true;
            this.MatterName.Visible = false;
            // 
            // ClientEmail
            // 
            this.ClientEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ClientEmail.HeaderText = "Email";
            this.ClientEmail.Name = "ClientEmail";
            this.ClientEmail.ReadOnly = true;
            this.ClientEmail.Visible = false;
            // 
            // ClientName
            // 
            this.ClientName.HeaderText = "Client Name";
            this.ClientName.Name = "ClientName";
            this.ClientName.ReadOnly = true;
            // 
            // MatterID
            // 
            this.MatterID.HeaderText = "MatterID";
            this.MatterID.Name = "MatterID";
            this.MatterID.ReadOnly = true;
            this.MatterID.Visible = false;
            // 
            // dGViewClients
            // 
            this.dGViewClients.AllowUserToAddRows = false;
            this.dGViewClients.AllowUserToDeleteRows = false;
            this.dGViewClients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGViewClients.BackgroundColor = System.Drawing.Color.White;
            this.dGViewClients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGViewClients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClientName,
            this.ClientEmail,
            this.MatterName,
            this.MatterRefNumber,
            this.landlordid,
            this.HdnLandline,
            this.Landline,
            this.HdnMobile,
            this.Mobile,
            this.MatterID,
            this.CountryDailingCode});
            this.dGViewClients.Location = new System.Drawing.Point(22, 50);
            this.dGViewClients.MultiSelect = false;
            this.dGViewClients.Name = "dGViewClients";
            this.dGViewClients.ReadOnly = true;
            this.dGViewClients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGViewClients.Size = new System.Drawing.Size(756, 325);
            this.dGViewClients.TabIndex = 43;
            // 
            // SavePDfPrinterFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.CmbTemplateCategory);
            this.Controls.Add(this.PBLoader);
            this.Controls.Add(this.LblVersion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BtnSearch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxtSearch);
            this.Controls.Add(this.BtnSelect);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dGViewClients);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SavePDfPrinterFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SavePDfPrinterFile";
            ((System.ComponentModel.ISupportInitialize)(this.PBLoader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGViewClients)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Combo entry pairing a category's display name with its server ID. SaveDoc reads Value as
        /// templateCategoryid.
        /// </summary>
        private class Item
        {
            public string Name;
            public int Value;
            public Item(string name, int value)
            {
                Name = name;
                Value = value;
            }
            /// <summary>
            /// The ComboBox displays ToString, so the category name is both shown and matched by
            /// FindString.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
    }
}
