namespace ElneRex
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxInputFilePath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxOutputFilePath = new System.Windows.Forms.TextBox();
            this.groupBoxCalcType = new System.Windows.Forms.GroupBox();
            this.buttonSelectOutputFile = new System.Windows.Forms.Button();
            this.buttonSelectInputFile = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonCalcOptRoute = new System.Windows.Forms.RadioButton();
            this.radioButtonCalcRoute = new System.Windows.Forms.RadioButton();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.textBoxResults = new System.Windows.Forms.TextBox();
            this.groupBoxConnectionInfos = new System.Windows.Forms.GroupBox();
            this.buttonResetUrl = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxAdminServerUrl = new System.Windows.Forms.TextBox();
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.labelCountDown = new System.Windows.Forms.Label();
            this.timerCalcWait = new System.Windows.Forms.Timer(this.components);
            this.linkLabelManual = new System.Windows.Forms.LinkLabel();
            this.groupBoxCalcType.SuspendLayout();
            this.groupBoxConnectionInfos.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 333);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "計算結果:";
            // 
            // textBoxInputFilePath
            // 
            this.textBoxInputFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInputFilePath.Location = new System.Drawing.Point(6, 30);
            this.textBoxInputFilePath.Name = "textBoxInputFilePath";
            this.textBoxInputFilePath.Size = new System.Drawing.Size(388, 19);
            this.textBoxInputFilePath.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "入力ファイル:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "出力ファイル:";
            // 
            // textBoxOutputFilePath
            // 
            this.textBoxOutputFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOutputFilePath.Location = new System.Drawing.Point(6, 67);
            this.textBoxOutputFilePath.Name = "textBoxOutputFilePath";
            this.textBoxOutputFilePath.Size = new System.Drawing.Size(388, 19);
            this.textBoxOutputFilePath.TabIndex = 4;
            // 
            // groupBoxCalcType
            // 
            this.groupBoxCalcType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCalcType.Controls.Add(this.buttonSelectOutputFile);
            this.groupBoxCalcType.Controls.Add(this.buttonSelectInputFile);
            this.groupBoxCalcType.Controls.Add(this.label6);
            this.groupBoxCalcType.Controls.Add(this.radioButtonCalcOptRoute);
            this.groupBoxCalcType.Controls.Add(this.radioButtonCalcRoute);
            this.groupBoxCalcType.Controls.Add(this.label2);
            this.groupBoxCalcType.Controls.Add(this.textBoxInputFilePath);
            this.groupBoxCalcType.Controls.Add(this.label3);
            this.groupBoxCalcType.Controls.Add(this.textBoxOutputFilePath);
            this.groupBoxCalcType.Location = new System.Drawing.Point(12, 149);
            this.groupBoxCalcType.Name = "groupBoxCalcType";
            this.groupBoxCalcType.Size = new System.Drawing.Size(481, 164);
            this.groupBoxCalcType.TabIndex = 1;
            this.groupBoxCalcType.TabStop = false;
            this.groupBoxCalcType.Text = "計算設定";
            // 
            // buttonSelectOutputFile
            // 
            this.buttonSelectOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectOutputFile.Location = new System.Drawing.Point(400, 65);
            this.buttonSelectOutputFile.Name = "buttonSelectOutputFile";
            this.buttonSelectOutputFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectOutputFile.TabIndex = 5;
            this.buttonSelectOutputFile.Text = "参照";
            this.buttonSelectOutputFile.UseVisualStyleBackColor = true;
            this.buttonSelectOutputFile.Click += new System.EventHandler(this.buttonSelectOutputFile_Click);
            // 
            // buttonSelectInputFile
            // 
            this.buttonSelectInputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectInputFile.Location = new System.Drawing.Point(400, 28);
            this.buttonSelectInputFile.Name = "buttonSelectInputFile";
            this.buttonSelectInputFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectInputFile.TabIndex = 2;
            this.buttonSelectInputFile.Text = "参照";
            this.buttonSelectInputFile.UseVisualStyleBackColor = true;
            this.buttonSelectInputFile.Click += new System.EventHandler(this.buttonSelectInputFile_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(75, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(329, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "※地点数が20以上ある場合、最適解を得られない可能性があります";
            // 
            // radioButtonCalcOptRoute
            // 
            this.radioButtonCalcOptRoute.AutoSize = true;
            this.radioButtonCalcOptRoute.Location = new System.Drawing.Point(10, 114);
            this.radioButtonCalcOptRoute.Name = "radioButtonCalcOptRoute";
            this.radioButtonCalcOptRoute.Size = new System.Drawing.Size(371, 16);
            this.radioButtonCalcOptRoute.TabIndex = 7;
            this.radioButtonCalcOptRoute.Text = "最短ルート計算　:　最適巡回ルート（巡回セールスマン問題）を計算します";
            this.radioButtonCalcOptRoute.UseVisualStyleBackColor = true;
            // 
            // radioButtonCalcRoute
            // 
            this.radioButtonCalcRoute.AutoSize = true;
            this.radioButtonCalcRoute.Checked = true;
            this.radioButtonCalcRoute.Location = new System.Drawing.Point(10, 92);
            this.radioButtonCalcRoute.Name = "radioButtonCalcRoute";
            this.radioButtonCalcRoute.Size = new System.Drawing.Size(288, 16);
            this.radioButtonCalcRoute.TabIndex = 6;
            this.radioButtonCalcRoute.TabStop = true;
            this.radioButtonCalcRoute.Text = "ルート計算　　　　:　指定された地点順に計算を行います";
            this.radioButtonCalcRoute.UseVisualStyleBackColor = true;
            // 
            // buttonCalc
            // 
            this.buttonCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCalc.Location = new System.Drawing.Point(418, 319);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(75, 23);
            this.buttonCalc.TabIndex = 3;
            this.buttonCalc.Text = "計算";
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // textBoxResults
            // 
            this.textBoxResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxResults.Location = new System.Drawing.Point(12, 348);
            this.textBoxResults.Multiline = true;
            this.textBoxResults.Name = "textBoxResults";
            this.textBoxResults.ReadOnly = true;
            this.textBoxResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxResults.Size = new System.Drawing.Size(481, 78);
            this.textBoxResults.TabIndex = 5;
            // 
            // groupBoxConnectionInfos
            // 
            this.groupBoxConnectionInfos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxConnectionInfos.Controls.Add(this.buttonResetUrl);
            this.groupBoxConnectionInfos.Controls.Add(this.label4);
            this.groupBoxConnectionInfos.Controls.Add(this.label7);
            this.groupBoxConnectionInfos.Controls.Add(this.textBoxAdminServerUrl);
            this.groupBoxConnectionInfos.Controls.Add(this.textBoxUserId);
            this.groupBoxConnectionInfos.Controls.Add(this.label5);
            this.groupBoxConnectionInfos.Controls.Add(this.textBoxPassword);
            this.groupBoxConnectionInfos.Location = new System.Drawing.Point(12, 12);
            this.groupBoxConnectionInfos.Name = "groupBoxConnectionInfos";
            this.groupBoxConnectionInfos.Size = new System.Drawing.Size(481, 131);
            this.groupBoxConnectionInfos.TabIndex = 0;
            this.groupBoxConnectionInfos.TabStop = false;
            this.groupBoxConnectionInfos.Text = "接続情報";
            // 
            // buttonResetUrl
            // 
            this.buttonResetUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetUrl.Location = new System.Drawing.Point(400, 102);
            this.buttonResetUrl.Name = "buttonResetUrl";
            this.buttonResetUrl.Size = new System.Drawing.Size(75, 23);
            this.buttonResetUrl.TabIndex = 6;
            this.buttonResetUrl.Text = "既定値";
            this.buttonResetUrl.UseVisualStyleBackColor = true;
            this.buttonResetUrl.Click += new System.EventHandler(this.buttonResetUrl_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "ユーザーID:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "管理サーバーURL:";
            // 
            // textBoxAdminServerUrl
            // 
            this.textBoxAdminServerUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAdminServerUrl.Location = new System.Drawing.Point(6, 104);
            this.textBoxAdminServerUrl.Name = "textBoxAdminServerUrl";
            this.textBoxAdminServerUrl.Size = new System.Drawing.Size(388, 19);
            this.textBoxAdminServerUrl.TabIndex = 5;
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserId.Location = new System.Drawing.Point(6, 30);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(388, 19);
            this.textBoxUserId.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "パスワード:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.Location = new System.Drawing.Point(6, 67);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(388, 19);
            this.textBoxPassword.TabIndex = 3;
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Location = new System.Drawing.Point(418, 432);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 7;
            this.buttonExit.Text = "終了";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelCountDown
            // 
            this.labelCountDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCountDown.AutoSize = true;
            this.labelCountDown.Location = new System.Drawing.Point(298, 324);
            this.labelCountDown.Name = "labelCountDown";
            this.labelCountDown.Size = new System.Drawing.Size(0, 12);
            this.labelCountDown.TabIndex = 2;
            // 
            // timerCalcWait
            // 
            this.timerCalcWait.Interval = 1000;
            this.timerCalcWait.Tick += new System.EventHandler(this.timerCalcWait_Tick);
            // 
            // linkLabelManual
            // 
            this.linkLabelManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelManual.AutoSize = true;
            this.linkLabelManual.Location = new System.Drawing.Point(10, 437);
            this.linkLabelManual.Name = "linkLabelManual";
            this.linkLabelManual.Size = new System.Drawing.Size(77, 12);
            this.linkLabelManual.TabIndex = 6;
            this.linkLabelManual.TabStop = true;
            this.linkLabelManual.Text = "マニュアルを開く";
            this.linkLabelManual.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelManual_LinkClicked);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 461);
            this.Controls.Add(this.linkLabelManual);
            this.Controls.Add(this.labelCountDown);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.groupBoxConnectionInfos);
            this.Controls.Add(this.textBoxResults);
            this.Controls.Add(this.buttonCalc);
            this.Controls.Add(this.groupBoxCalcType);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(525, 500);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "距離計算サービス　ルート計算／最短ルート計算";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBoxCalcType.ResumeLayout(false);
            this.groupBoxCalcType.PerformLayout();
            this.groupBoxConnectionInfos.ResumeLayout(false);
            this.groupBoxConnectionInfos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxInputFilePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxOutputFilePath;
        private System.Windows.Forms.GroupBox groupBoxCalcType;
        private System.Windows.Forms.RadioButton radioButtonCalcOptRoute;
        private System.Windows.Forms.RadioButton radioButtonCalcRoute;
        private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxResults;
        private System.Windows.Forms.GroupBox groupBoxConnectionInfos;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxUserId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonResetUrl;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxAdminServerUrl;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label labelCountDown;
        private System.Windows.Forms.Button buttonSelectOutputFile;
        private System.Windows.Forms.Button buttonSelectInputFile;
        private System.Windows.Forms.Timer timerCalcWait;
        private System.Windows.Forms.LinkLabel linkLabelManual;
    }
}
