/*
 * Edits Data.bin. The constructor sorts the loaded list into the password-hash entry, special
 * entries kept unseen, and ordinary servers shown decrypted in the grid. Save rebuilds the whole
 * file: the key entry first, then the special entries, then one encrypted Chrome entry per
 * non-empty grid row.
 */
using System;
using System.Windows.Forms;

using App_CommonLib;

namespace CalneRen
{
    class frmSettingUrl : Form
    {
        private string m_strKey = HashTools.SHA1HashStringForUTF8String("");
        /// <summary>
        /// Entries described as Key or ****Ratio**** are never shown, but Save writes them back
        /// unchanged.
        /// </summary>
        private ServerList_Obj m_lstSpecial = new ServerList_Obj();

        public frmSettingUrl()
        {
            InitializeComponent();

            ServerList_Obj lstServer = new ServerConfigTools().Deserialize("Data.bin");
            if (lstServer == null)
                return;

            foreach (Server_Obj entry in lstServer)
            {
                if (entry.Description == "****Key****")
                    m_strKey = entry.URL;
                else if (entry.Description == "Key" || entry.Description == "****Ratio****")
                    m_lstSpecial.Add(entry);
                else
                    gridServer.Rows.Add(entry.Description, Security.Decrypt(entry.URL, "YOUR_ENCRYPTION_KEY"));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty box keeps the existing hash, so saving without typing leaves the password
            // unchanged.
            if (txtPassword.Text != "")
                m_strKey = HashTools.SHA1HashStringForUTF8String(txtPassword.Text);

            ServerList_Obj lstServer = new ServerList_Obj();
            lstServer.Add(new Server_Obj { Description = "****Key****", URL = m_strKey });
            lstServer.AddRange(m_lstSpecial);
            foreach (DataGridViewRow row in gridServer.Rows)
            {
                // This is read before the IsNewRow test; Convert.ToString turns a null cell into
                // an empty string, so Trim cannot fail.
                string url = Convert.ToString(row.Cells[1].Value).Trim();
                if (row.IsNewRow || url == "")
                    continue;

                lstServer.Add(new Server_Obj
                {
                    Index = lstServer.Count,
                    Description = Convert.ToString(row.Cells[0].Value),
                    URL = Security.Encrypt(url, "YOUR_ENCRYPTION_KEY"),
                    ActiveBase = "",
                    BrowserBase = (char)BrowserBase.Chrome
                });
            }

            new ServerConfigTools().Serialize(lstServer, "Data.bin");
            this.DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.DataGridView gridServer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colURL;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.gridServer = new System.Windows.Forms.DataGridView();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridServer)).BeginInit();
            this.SuspendLayout();
            // 
            // gridServer
            // 
            this.gridServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridServer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDescription,
            this.colURL});
            this.gridServer.Location = new System.Drawing.Point(12, 12);
            this.gridServer.Name = "gridServer";
            this.gridServer.Size = new System.Drawing.Size(560, 250);
            this.gridServer.TabIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Width = 150;
            // 
            // colURL
            // 
            this.colURL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colURL.HeaderText = "URL";
            this.colURL.Name = "colURL";
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 277);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "New password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPassword.Location = new System.Drawing.Point(110, 274);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(200, 23);
            this.txtPassword.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(416, 272);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(497, 272);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            // 
            // frmSettingUrl
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 310);
            this.Controls.Add(this.gridServer);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "frmSettingUrl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setting";
            ((System.ComponentModel.ISupportInitialize)(this.gridServer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
