namespace AutoSetup
{
    partial class FrmSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            this.pbxPicture = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSetup = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblState = new System.Windows.Forms.Label();
            this.pbState = new System.Windows.Forms.ProgressBar();
            this.cbProductName = new System.Windows.Forms.ComboBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.ilOrder = new System.Windows.Forms.ImageList(this.components);
            this.pbProductNameLogo = new System.Windows.Forms.PictureBox();
            this.lblProductNameDescribe = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProductNameLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxPicture
            // 
            this.pbxPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxPicture.Image = global::AutoSetup.Properties.Resources.Left;
            this.pbxPicture.InitialImage = null;
            this.pbxPicture.Location = new System.Drawing.Point(7, 3);
            this.pbxPicture.Name = "pbxPicture";
            this.pbxPicture.Size = new System.Drawing.Size(119, 211);
            this.pbxPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxPicture.TabIndex = 0;
            this.pbxPicture.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(7, 218);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(415, 4);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(316, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.Location = new System.Drawing.Point(212, 227);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(88, 21);
            this.btnSetup.TabIndex = 2;
            this.btnSetup.Text = "安装";
            this.btnSetup.UseVisualStyleBackColor = true;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(168, 18);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(236, 12);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "欢迎使用示例财务软件！！！";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(168, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(254, 4);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(168, 165);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(254, 4);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox3";
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(168, 177);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(236, 12);
            this.lblState.TabIndex = 0;
            this.lblState.Text = "准备更新";
            // 
            // pbState
            // 
            this.pbState.Location = new System.Drawing.Point(168, 193);
            this.pbState.Name = "pbState";
            this.pbState.Size = new System.Drawing.Size(234, 21);
            this.pbState.TabIndex = 4;
            // 
            // cbProductName
            // 
            this.cbProductName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProductName.FormattingEnabled = true;
            this.cbProductName.ItemHeight = 12;
            this.cbProductName.Location = new System.Drawing.Point(168, 86);
            this.cbProductName.Name = "cbProductName";
            this.cbProductName.Size = new System.Drawing.Size(234, 20);
            this.cbProductName.TabIndex = 6;
            this.cbProductName.SelectedIndexChanged += new System.EventHandler(this.cbProductName_SelectedIndexChanged);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(168, 70);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProductName.Size = new System.Drawing.Size(185, 12);
            this.lblProductName.TabIndex = 7;
            this.lblProductName.Text = "请选择您要安装的示例软件产品：";
            // 
            // ilOrder
            // 
            this.ilOrder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOrder.ImageStream")));
            this.ilOrder.TransparentColor = System.Drawing.Color.Transparent;
            this.ilOrder.Images.SetKeyName(0, "acc.png");
            this.ilOrder.Images.SetKeyName(1, "jxc.png");
            this.ilOrder.Images.SetKeyName(2, "bms.png");
            // 
            // pbProductNameLogo
            // 
            this.pbProductNameLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbProductNameLogo.Image")));
            this.pbProductNameLogo.Location = new System.Drawing.Point(172, 118);
            this.pbProductNameLogo.Name = "pbProductNameLogo";
            this.pbProductNameLogo.Size = new System.Drawing.Size(32, 32);
            this.pbProductNameLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbProductNameLogo.TabIndex = 8;
            this.pbProductNameLogo.TabStop = false;
            // 
            // lblProductNameDescribe
            // 
            this.lblProductNameDescribe.Location = new System.Drawing.Point(212, 122);
            this.lblProductNameDescribe.Name = "lblProductNameDescribe";
            this.lblProductNameDescribe.Size = new System.Drawing.Size(190, 24);
            this.lblProductNameDescribe.TabIndex = 9;
            this.lblProductNameDescribe.Text = "label1";
            // 
            // FrmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(428, 272);
            this.Controls.Add(this.lblProductNameDescribe);
            this.Controls.Add(this.pbProductNameLogo);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.cbProductName);
            this.Controls.Add(this.pbState);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pbxPicture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动安装程序";
            this.Load += new System.EventHandler(this.FrmSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProductNameLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxPicture;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSetup;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.ProgressBar pbState;
        private System.Windows.Forms.ComboBox cbProductName;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.ImageList ilOrder;
        private System.Windows.Forms.PictureBox pbProductNameLogo;
        private System.Windows.Forms.Label lblProductNameDescribe;
    }
}
